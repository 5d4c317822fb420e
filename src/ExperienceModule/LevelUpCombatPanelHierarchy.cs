/*
 * Inspector-assigned references to a level-up combat panel's parts. These are the panel, its
 * message and level labels, the level frame, a root holding two rolling sprites, and left and
 * right wing widgets.
 */
namespace ExperienceModule
{
    public class LevelUpCombatPanelHierarchy : UnityEngine.MonoBehaviour
    {
        public UIPanel panel;
        public UILabel messageLabel;
        public UILabel levelLabel;
        public UIWidget levelFrameWidget;
        public UnityEngine.Transform rollingSpriteRoot;
        public UISprite leftRollingSprite;
        public UISprite rightRollingSprite;
        public UIWidget wingsLeftWidget;
        public UIWidget wingsRightWidget;
    }
}
