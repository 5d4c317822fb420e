using System;

namespace LastCraftGame
{
    /// <summary>
    /// What the tutorial keeps the player from doing: quitting a match, changing the goal.
    /// </summary>
    public class TutorialPermanentController : SharedObject
    {
        public event Action QuitPrimeDisabledChanged;

        private bool quitPrimeDisabled_;

        public bool ChangeDesignationDisabled { get; set; }

        public bool QuitPrimeDisabled
        {
            get { return quitPrimeDisabled_; }
            set
            {
                quitPrimeDisabled_ = value;
                QuitPrimeDisabledChanged.SafeInvoke();
            }
        }
    }
}
