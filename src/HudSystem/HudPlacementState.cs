namespace HudSystem
{
    public class HudPlacementState
    {
        /// <summary>
        /// The row of the HUD matrix for widgets shown in play, such as the player's health.
        /// </summary>
        public const int EVENT_MODE = 50;
    }
}
