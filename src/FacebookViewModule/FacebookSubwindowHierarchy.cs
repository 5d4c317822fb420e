using UnityEngine;

namespace FacebookViewModule
{
    /// <summary>
    /// The Facebook tab: the friends list (a table in a scroll view) with its empty-list label, and
    /// the connect text and button shown until the player signs in, and the button that takes the
    /// received gifts.
    /// </summary>
    public class FacebookSubwindowHierarchy : MonoBehaviour
    {
        public UIWidget widget;
        public UIScrollView scrollView;
        public UITable table;
        public UILabel noFriendsLabel;
        public UILabel connectLabel;
        public UIButton connectButton;
        public UILabel connectButtonLabel;
        public UIButton takeGiftsButton;
        public UILabel takeGiftsButtonLabel;
    }
}
