using System;

namespace SplashesModule
{
    /// <summary>
    /// Whether the splash screen shows. VisibleChanged fires when Visible changes.
    /// </summary>
    public class SplashScreenModel : SharedObject
    {
        private bool visible_;

        public event Action VisibleChanged;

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
