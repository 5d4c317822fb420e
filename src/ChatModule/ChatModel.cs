/*
 * Shared chat state that tells whether chat is enabled. EnableChanged fires only when Enable
 * actually changes value. Setting EnableByGameMode copies the new value straight into Enable, so
 * the game-mode flag decides the enabled state unless Enable is set directly afterwards.
 */
namespace ChatModule
{
    public class ChatModel : SharedObject
    {
        public event System.Action EnableChanged;

        public bool EnableByGameMode
        {
            get
            {
                return enableByGameMode_;
            }

            set
            {
                enableByGameMode_ = value;
                UpdateEnable();
            }
        }

        public bool Enable
        {
            get
            {
                return enable_;
            }

            set
            {
                // Setting Enable to the value it already has raises no event, e.g. a game mode
                // that sets true twice in a row notifies listeners zero times.
                if(enable_ != value)
                {
                    enable_ = value;
                    EnableChanged.SafeInvoke();
                }
            }
        }

        private bool enable_ = true;
        private bool enableByGameMode_ = true;

        private void UpdateEnable()
        {
            Enable = enableByGameMode_;
        }
    }
}
