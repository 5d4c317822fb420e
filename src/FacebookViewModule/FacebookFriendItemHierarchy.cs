using UnityEngine;

namespace FacebookViewModule
{
    /// <summary>
    /// A row of the Facebook friends list: the friend's picture, name, level and place, and the
    /// send-gift button with its sent mark. widget is the row's root; both drag forwarders scroll
    /// the list.
    /// </summary>
    public class FacebookFriendItemHierarchy : MonoBehaviour
    {
        public UIWidget widget;
        public UITexture userIcon;
        public UILabel userNameLabel;
        public UILabel level;
        public UISprite placeIcon;
        public UILabel placeLabel;
        public UIButton sendButton;
        public UILabel sendButtonLabel;
        public UILabel sentLabel;
        public UIDragScrollView dragScrollView;
        public UIDragScrollView buttonDragScrollView;
    }
}
