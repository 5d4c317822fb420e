/*
 * A single-button message window. ShowMessage fills in the text and the button label, keeps the
 * callback and opens the window. Pressing the button closes the window if it is still visible and
 * then runs the callback. The prefab is built once in the constructor and reused for every
 * message.
 */
using System;
using HudSystem;

namespace WindowsModule
{
    /// <summary>
    /// A message in a window (the UIDialogWindow prefab): its text and one button that closes it and
    /// calls back.
    /// </summary>
    public class DialogWindow : GameWindow
    {
        private DialogWindowHierarchy hierarchy_;
        private Action callback_;

        public DialogWindow()
        {
            hierarchy_ = prefabsManager.InstantiateNGUIIn<DialogWindowHierarchy>(PrefabNamesNgui.UIDialogWindow, nguiManager.SafeArea.gameObject);
            SetContent(hierarchy_.transform, false, false);
            // The button is wired once and calls HandleOk on every press.
            ButtonSet.Up(hierarchy_.okButton, HandleOk, ButtonSetGroup.InWindow);
        }

        public void ShowMessage(string text, Action callback, string buttonText)
        {
            hierarchy_.text.text = text;
            hierarchy_.okButtonLabel.text = buttonText;
            // Each call replaces the previous callback, so only the latest one runs.
            callback_ = callback;
            Open();
        }

        public override void Dispose()
        {
            base.Dispose();
            hierarchy_ = null;
        }

        private void HandleOk()
        {
            // The visibility check keeps the toggle from acting on a window that is already
            // hidden.
            if (Visible)
            {
                windowsManager.ToggleWindow(this);
            }
            // The callback runs even when the window was already hidden.
            callback_.SafeInvoke();
        }
    }
}
