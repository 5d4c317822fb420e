using UnityEngine;

namespace PlayerModule
{
    /// <summary>
    /// Where the player's body stands in the scene: its transform, and the height over it where the
    /// nickname and the chat bubble go.
    /// </summary>
    public class PlayerVisualModel
    {
        public Transform Transform { get; set; }

        public float NicknameAnchorHeight { get; set; }

        /// <summary>
        /// The body's object; a mob's field of view (degrees up and around), and whether its head
        /// turns to what it looks at.
        /// </summary>
        public GameObject GameObject { get; set; }

        public Vector3 fieldOfView;

        public bool procedureLookAtPosition;

        /// <summary>
        /// Shows the whole nickname tag whatever the distance; ForceEnableFullNicknameChanged fires on a change.
        /// </summary>
        public bool ForceEnableFullNickname
        {
            get { return forceEnableFullNickname_; }
            set
            {
                if (forceEnableFullNickname_ != value)
                {
                    forceEnableFullNickname_ = value;
                    ForceEnableFullNicknameChanged.SafeInvoke();
                }
            }
        }

        private bool forceEnableFullNickname_;

        public event System.Action ForceEnableFullNicknameChanged;

        /// <summary>
        /// Whether the third-person camera shows the body.
        /// </summary>
        public readonly PlayerVisibilitySwitch byCamera3Rd = new PlayerVisibilitySwitch();

        /// <summary>
        /// The body's view, when one is made.
        /// </summary>
        public Playmate.IBodyView bodyView;
    }
}
