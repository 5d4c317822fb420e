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

        public event System.Action VisibleChanged;
    }
}
