namespace PlayerModule
{
    /// <summary>
    /// Whether the player is shown; a new player is.
    /// </summary>
    public class PlayerVisibilityModel : IVisible
    {
        public bool Visible
        {
            get { return visible_; }
            set
            {
                if (visible_ != value)
                {
                    visible_ = value;
                    VisibleChanged.SafeInvoke();
                }
            }
        }

        private bool visible_ = true;

        /// <summary>
        /// A mob: placed by the server's reports; shown by the scenarios (a mob a scenario hides is
        /// kept when the server leaves it out).
        /// </summary>
        public bool ByServerPosition;
        public bool ByScenario = true;

        public event System.Action VisibleChanged;
    }
}
