/*
 * Holds one debug button's title, hotkey and action, raising TitleChanged through SafeInvoke only
 * when the title actually changes. Dispose drops the handlers and the action.
 */
namespace SolleTo.Utils
{
    using System;
    using UnityEngine;

    public class DebugButton : IDisposable
    {
        public event Action TitleChanged;

        public string Title
        {
            get
            {
                return this.title_;
            }

            set
            {
                // Assigning an equal string raises nothing.
                if (this.title_ != value)
                {
                    this.title_ = value;

                    this.TitleChanged.SafeInvoke();
                }
            }
        }

        public Action action;

        public KeyCode hotKey;

        private string title_;

        public void Dispose()
        {
            this.TitleChanged = null;

            this.action = null;
        }
    }
}
