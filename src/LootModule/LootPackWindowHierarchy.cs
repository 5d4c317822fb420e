using UnityEngine;

namespace LootModule
{
    /// <summary>
    /// The widgets of the loot pack window: its title, the grid of the items and the take-all button.
    /// </summary>
    public class LootPackWindowHierarchy : MonoBehaviour
    {
        public UIWidget widget;
        public UILabel title;
        public UIGrid grid;
        public UIButton takeAllButton;
    }
}
