namespace MyPlayerInput
{
    /// <summary>
    /// Whether the player's input reaches the player: the UI turns it off while a window is open,
    /// the game state while the game is locked. Also the jump asked for by the controls, whether
    /// the pointer turns the camera, and whether the weapon in hand may sway as the player moves
    /// (not while it acts).
    /// </summary>
    public class MyPlayerInputModel : SharedObject
    {
        public bool EnabledByUi = true;

        public bool EnabledByGameState = true;

        public bool jumpingPending;

        public bool rotateEnabled = true;

        public bool weaponSlopeEnabled;

        public float moveSpeed { get { return MyPlayerInputContentMap.PlayerSettings.moveSpeed; } }
    }
}
