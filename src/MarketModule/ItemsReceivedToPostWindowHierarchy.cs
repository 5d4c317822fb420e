using UnityEngine;

namespace MarketModule
{
    /// <summary>
    /// The content of the window that tells of items sent to the mailbox: its title, the items, and
    /// the button to the mailbox with its caption.
    /// </summary>
    public class ItemsReceivedToPostWindowHierarchy : MonoBehaviour
    {
        public UILabel title;
        public UILabel items;
        public UIButton toPostButton;
        public UILabel toPostLabel;
    }
}
