namespace PlayerModule
{
    /// <summary>
    /// One cause that shows or hides the player's body.
    /// </summary>
    public class PlayerVisibilitySwitch
    {
        public bool enabled;
    }
}
