namespace MyPlayerInput
{
    /// <summary>
    /// Whether the player's input reaches the player: the UI turns it off while a window is open,
    /// the game state while the game is locked. Also the jump asked for by the controls, whether
    /// the pointer turns the camera, and whether the weapon in hand may sway as the player moves
    /// (not while it acts). The editor's modes: noClip lets the body through voxels, flying drops
    /// gravity and moves it where the camera looks.
    /// </summary>
    public class MyPlayerInputModel : SharedObject
    {
        public bool EnabledByUi = true;

        public bool EnabledByGameState = true;

        public bool jumpingPending;

        public bool rotateEnabled = true;

        public bool weaponSlopeEnabled;

        public bool noClip;

        public bool flying;

        public float moveSpeed { get { return MyPlayerInputContentMap.PlayerSettings.moveSpeed; } }
    }
}
