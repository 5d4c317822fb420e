/*
 * Drives a close button that follows whichever window is in front: a click toggles that window,
 * and the button is shown only while that window permits closing. As windows toggle, the
 * EnableCloseButtonChanged subscription moves from the old front window to the new one, and
 * Dispose releases both subscriptions.
 */
using UnityEngine;

namespace WindowsModule
{
    public class WindowCloseButtonController : CloseButtonController
    {
        WindowsManager windowsManager_;

        GameWindow lastWindow_;

        public WindowCloseButtonController()
        {
            Shared.Get(out windowsManager_);
            windowsManager_.AnyWindowToggled += HandleAnyWindowToggled;
            Clicked += Close;
            // Sets the initial visibility, since no toggle event has fired yet.
            Update();
        }

        public override void Dispose()
        {
            base.Dispose();
            windowsManager_.AnyWindowToggled -= HandleAnyWindowToggled;
            if (lastWindow_ != null)
            {
                lastWindow_.Hierarchy.EnableCloseButtonChanged -= Update;
                lastWindow_ = null;
            }
        }

        void Close()
        {
            if (windowsManager_.FrontWindow != null)
            {
                windowsManager_.ToggleWindow(windowsManager_.FrontWindow);
            }
        }

        void HandleAnyWindowToggled()
        {
            // Unsubscribing from the previous front window first stops a window now behind from
            // still triggering Update.
            if (lastWindow_ != null)
            {
                lastWindow_.Hierarchy.EnableCloseButtonChanged -= Update;
            }

            lastWindow_ = windowsManager_.FrontWindow;

            if (lastWindow_ != null)
            {
                lastWindow_.Hierarchy.EnableCloseButtonChanged += Update;
            }

            Update();
        }

        void Update()
        {
            // All five conditions must hold, so a closable window with CloseOnEsc false still
            // hides the button; the Hierarchy null check comes before EnableCloseButton is read.
            var active =
             windowsManager_.FrontWindow != null
             && windowsManager_.FrontWindow.Hierarchy != null
             && windowsManager_.FrontWindow.closable
             && windowsManager_.FrontWindow.Hierarchy.EnableCloseButton
             && windowsManager_.FrontWindow.CloseOnEsc;

            SetActive(active);
        }
    }
}
