namespace HudSystem
{
    public class HudState
    {
        /// <summary>
        /// The row of the HUD matrix for widgets shown while the player acts, such as the cast bar.
        /// </summary>
        public const int INFLIGHT = 74;

        /// <summary>
        /// The row of the HUD matrix for floating notes over the world, such as a kill's experience.
        /// </summary>
        public const int Ign = 24;
    }
}
