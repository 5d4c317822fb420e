namespace MyPlayerInput
{
    /// <summary>
    /// Whether the player's input reaches the player: the UI turns it off while a window is open,
    /// the game state while the game is locked. Also the jump asked for by the controls, and
    /// whether the pointer turns the camera.
    /// </summary>
    public class MyPlayerInputModel : SharedObject
    {
        public bool EnabledByUi = true;

        public bool EnabledByGameState = true;

        public bool jumpingPending;

        public bool rotateEnabled = true;

        public float moveSpeed { get { return MyPlayerInputContentMap.PlayerSettings.moveSpeed; } }
    }
}
