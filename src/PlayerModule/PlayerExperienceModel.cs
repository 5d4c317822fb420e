using System;

namespace PlayerModule
{
    /// <summary>
    /// The player's level: InitialLevelChanged when it is first set, LevelChanged when it changes
    /// after that; both with the new level.
    /// </summary>
    public class PlayerExperienceModel
    {
        private int level_;
        private bool levelSet_;

        public event Action<int> InitialLevelChanged;

        public event Action<int> LevelChanged;

        public int Level
        {
            get { return level_; }
            set
            {
                if (!levelSet_)
                {
                    levelSet_ = true;
                    level_ = value;
                    InitialLevelChanged.SafeInvoke(value);
                }
                else if (level_ != value)
                {
                    level_ = value;
                    LevelChanged.SafeInvoke(value);
                }
            }
        }
    }
}
