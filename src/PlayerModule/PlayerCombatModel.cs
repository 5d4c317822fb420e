namespace PlayerModule
{
    /// <summary>
    /// The player's combat state.
    /// </summary>
    public class PlayerCombatModel
    {
        public event System.Action InCombatChanged;

        public bool InCombat
        {
            get { return inCombat_; }
            set
            {
                if (inCombat_ != value)
                {
                    inCombat_ = value;
                    InCombatChanged.SafeInvoke();
                }
            }
        }

        private bool inCombat_;

        /// <summary>
        /// When the local player last hit this one (UnityEvent.time).
        /// </summary>
        public float attackedMyPlayerMoment;
    }
}
