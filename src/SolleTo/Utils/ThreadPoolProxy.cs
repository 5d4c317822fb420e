using System;

namespace SolleTo.Utils
{
    /// <summary>
    /// Raises Update once a frame and ApplicationFocusChanged when the application gains or loses
    /// focus, on the main thread, for whoever drives the frames.
    /// </summary>
    public class ThreadPoolProxy
    {
        public event Action Update;
        public event Action<bool> ApplicationFocusChanged;

        /// <summary>
        /// Called once a frame by the frame loop.
        /// </summary>
        public void InvokeUpdate()
        {
            Update.SafeInvoke();
        }

        public void InvokeApplicationFocusChanged(bool focus)
        {
            ApplicationFocusChanged.SafeInvoke(focus);
        }
    }
}
