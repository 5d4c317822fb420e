/*
 * Inspector-assigned references to a level-up window's parts. These are level info, the rays
 * panel, the congratulation and level labels, the bonus text and amount, the available items label
 * and grid, the confirm button with its label, and a bonus item object.
 */
namespace ExperienceModule
{
    public class LevelUpWindowHierarchy : UnityEngine.MonoBehaviour
    {
        public UIWidget LevelInfoWidget;
        public UIPanel RaysWidget;
        public UILabel CongratulationsLabel;
        public UILabel LevelIndexText;
        public UILabel BonusTextLabel;
        public UILabel BonusAmountLabel;
        public UILabel AvailableItemsTextLabel;
        public UIGrid AvailableItemsRootGrid;
        public UIButton ConfirmLevelButton;
        public UILabel ConfirmLevelButtonLabel;
        public UnityEngine.GameObject BonusItemElement;
    }
}
