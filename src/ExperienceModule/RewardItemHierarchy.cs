/*
 * Inspector-assigned references to one reward item entry: widget, text, icon texture, background
 * sprite, button and count label.
 */
namespace ExperienceModule
{
    public class RewardItemHierarchy : UnityEngine.MonoBehaviour
    {
        public UIWidget Item;
        public UILabel ItemText;
        public UITexture ItemIcon;
        public UISprite ItemBack;
        public UIButton ItemButton;
        public UILabel Count;
    }
}
