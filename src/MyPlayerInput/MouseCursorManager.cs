namespace MyPlayerInput
{
    /// <summary>
    /// Whether the cursor is asked for; an opened window asks for it.
    /// </summary>
    public class MouseCursorManager : SharedObject
    {
        public bool visibleByOpenedWindow;
    }
}
