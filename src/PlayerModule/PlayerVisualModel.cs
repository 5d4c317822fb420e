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
        /// Whether the third-person camera shows the body.
        /// </summary>
        public readonly PlayerVisibilitySwitch byCamera3Rd = new PlayerVisibilitySwitch();
    }
}
