/*
 * Inspector-assigned references to the tail and pointer widgets of one arrow.
 */
namespace ExperienceModule
{
    public class LevelUpCombatPanelArrowHierarchy : UnityEngine.MonoBehaviour
    {
        public UIWidget tail;
        public UIWidget pointer;
    }
}
