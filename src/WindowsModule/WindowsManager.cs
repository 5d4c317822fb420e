using System;
using SolleTo.Infrastructure;
using UnityEngine;

namespace WindowsModule
{
    /// <summary>
    /// The stack of open windows. ToggleWindow hides an open window or brings a closed one to the
    /// front; Escape toggles the front window when it closes on Escape.
    /// </summary>
    public class WindowsManager : SharedObject
    {
        private readonly WindowsManagerModel model_ = new WindowsManagerModel();
        private WindowsManagerView view_;
        private UnityEvent unityEvent_;

        /// <summary>
        /// Fires after every toggle, once the windows are laid out.
        /// </summary>
        public event Action AnyWindowToggled;

        /// <summary>
        /// Fires after a toggle that changed the number of open windows.
        /// </summary>
        public event Action WindowsCountChanged;

        public bool AnyWindowIsOpen
        {
            get { return model_.Windows.Count > 0; }
        }

        public GameWindow FrontWindow
        {
            get { return AnyWindowIsOpen ? model_.Windows[model_.FrontWindowIndex] : null; }
        }

        public override void Init()
        {
            view_ = new WindowsManagerView(model_);
            GetSharedObject(out unityEvent_);
            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void Dispose()
        {
            unityEvent_?.Unsubscribe(UnityEventType.Update, Update);
            model_.Windows.ForEach(window => window.Visible = false);
            model_.Windows.Clear();
        }

        public void ToggleWindow(GameWindow window)
        {
            // An open window behind the front one is closed where it stands: it is put in front first.
            if (window.Visible && model_.Windows.Remove(window))
            {
                model_.Windows.Add(window);
            }
            BringForward(window);
        }

        /// <summary>
        /// The toggle without its first step: a closed window opens, an open one behind the front one
        /// comes forward, the front one closes.
        /// </summary>
        public void BringForward(GameWindow window)
        {
            var count = model_.Windows.Count;
            var wasVisible = view_.SortVisibility(window);
            view_.DistributeWindows(window, wasVisible);
            AnyWindowToggled.SafeInvoke();
            if (count != model_.Windows.Count)
            {
                WindowsCountChanged.SafeInvoke();
            }
        }

        /// <summary>
        /// A tap outside the windows (on the backdrop) is a miss-click of the front window.
        /// </summary>
        public void HandleClick()
        {
            var front = FrontWindow;
            if (front != null)
            {
                front.InvokeMissClick();
            }
        }

        /// <summary>
        /// Closes the front window of the game's windows.
        /// </summary>
        public static void Close()
        {
            var manager = Shared.Get<WindowsManager>();
            if (manager.FrontWindow != null)
            {
                manager.ToggleWindow(manager.FrontWindow);
            }
        }

        public void CloseAll()
        {
            while (FrontWindow != null)
            {
                ToggleWindow(FrontWindow);
            }
        }

        private void Update()
        {
            var front = FrontWindow;
            if (front != null && front.CloseOnEsc && Input.GetKeyDown(KeyCode.Escape))
            {
                ToggleWindow(front);
            }
        }
    }
}
