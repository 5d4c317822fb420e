namespace MyPlayerInput
{
    /// <summary>
    /// Whether the player's input reaches the player. The UI turns it off while a window is open.
    /// </summary>
    public class MyPlayerInputModel : SharedObject
    {
        public bool EnabledByUi = true;
    }
}
