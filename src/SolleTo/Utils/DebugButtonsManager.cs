/*
 * Keeps the list of debug buttons. Add builds a button, appends it and notifies ButtonAdded
 * subscribers; Remove takes a button out of the list and disposes it. Init must run first, since
 * Buttons is null until then.
 */
namespace SolleTo.Utils
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class DebugButtonsManager : SharedObject
    {
        public DebugButtonsManager()
        {
        }

        public event Action<DebugButton> ButtonAdded;

        public List<DebugButton> Buttons
        {
            get;
            private set;
        }

        public override void Init()
        {
            this.Buttons = new List<DebugButton>();
        }

        public DebugButton Add(
            string title,
            KeyCode hotKey,
            Action action,
            bool second = default)
        {
            DebugButton debugButton = new DebugButton
            {
                Title = !CompileConstants.MOBILE
                ? $"{title} ({hotKey})"
                : title,

                hotKey = hotKey,

                action = action
            };

            this.Buttons.Add(debugButton);
            // A subscriber's exception is reported rather than thrown, so Add still returns the
            // button.
            this.ButtonAdded.SafeInvoke(debugButton);

            return debugButton;
        }

        public void Remove(DebugButton debugButton)
        {
            if (this.Buttons.Contains(debugButton))
            {
                this.Buttons.Remove(debugButton);
            }
            // Dispose runs even for a button that is not in the list, and calling it twice only
            // clears already-null fields.
            debugButton.Dispose();
        }
    }
}
