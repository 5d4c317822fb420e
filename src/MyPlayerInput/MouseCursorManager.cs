namespace MyPlayerInput
{
    /// <summary>
    /// Why the cursor is asked for: an opened window, the game state (the pointer does not turn
    /// the camera), or the Alt key held.
    /// </summary>
    public class MouseCursorManager : SharedObject
    {
        public bool visibleByOpenedWindow;

        public bool visibleByGameState;

        public bool visibleByAltButton;
    }
}
