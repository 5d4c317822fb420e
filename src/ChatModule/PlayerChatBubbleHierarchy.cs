/*
 * Holds a chat bubble prefab's widget, content root, two background sprites, title label and
 * screen-follow component.
 */
using UnityEngine;

namespace ChatModule
{
    public class PlayerChatBubbleHierarchy : MonoBehaviour
    {
        public UIWidget widget;
        public Transform content;
        public UISprite backgroundSprite;
        public UISprite backgroundSprite2;
        public UILabel titleLabel;
        public UIFollowTarget followTarget;
    }
}
