using System;

namespace SplashesModule
{
    /// <summary>
    /// Whether the splash screen shows. VisibleChanged fires when Visible changes.
    /// VisibleByPrimeLoading shows it while the game is locked for loading.
    /// </summary>
    public class SplashScreenModel : SharedObject
    {
        private bool visible_;

        public event Action VisibleChanged;

        public bool VisibleByPrimeLoading
        {
            get { return Visible; }
            set { Visible = value; }
        }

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
    }
}
