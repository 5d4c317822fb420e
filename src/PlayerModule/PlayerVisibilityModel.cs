namespace PlayerModule
{
    /// <summary>
    /// Whether the player is shown; a new player is.
    /// </summary>
    public class PlayerVisibilityModel : IVisible
    {
        public bool Visible { get; set; } = true;
    }
}
