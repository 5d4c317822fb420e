/*
 * Inspector-assigned references for one wing: gun and axe widgets, two arrows, and an array of
 * shell widgets.
 */
namespace ExperienceModule
{
    public class LevelUpCombatPanelWingHierarchy : UnityEngine.MonoBehaviour
    {
        public UIWidget gun;
        public UIWidget axe;
        public LevelUpCombatPanelArrowHierarchy arrowA;
        public LevelUpCombatPanelArrowHierarchy arrowB;
        public UIWidget[] shells;
    }
}
