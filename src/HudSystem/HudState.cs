namespace HudSystem
{
    public class HudState
    {
        /// <summary>
        /// The row of the HUD matrix for widgets shown while the player acts, such as the cast bar.
        /// </summary>
        public const int INFLIGHT = 74;
    }
}
