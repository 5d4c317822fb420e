using System;

namespace WindowsModule
{
    /// <summary>
    /// The dialog windows shown over the game (questions and confirmations): one message window at a
    /// time.
    /// </summary>
    public class DialogWindowManager : SharedObject
    {
        private DialogWindow window_;

        public bool IsShowed
        {
            get { return window_ != null && window_.Visible; }
        }

        /// <summary>
        /// Shows the text with one button (its localisation key), which closes the window and calls
        /// back.
        /// </summary>
        public void ShowMessage(string text, Action callback, string buttonKey)
        {
            if (window_ == null)
            {
                window_ = new DialogWindow();
            }
            window_.ShowMessage(text, callback, Localisations.Get(buttonKey));
        }

        public override void Dispose()
        {
            if (window_ != null)
            {
                window_.Dispose();
                window_ = null;
            }
        }
    }
}
