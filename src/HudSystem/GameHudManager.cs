/*
 * Combines four HUD layers into one HUD state: splash screen, an empty "highest" layer, open
 * windows, and the game model's state. Init takes its shared objects and subscribes to changes in
 * each source. Any such change runs Update, which switches the layers in a fixed order and then
 * repositions the corner buttons. Subclasses can override the layer methods and DefaultHudState;
 * Dispose removes every handler that Init added.
 */
using WindowsModule;
using MyPlayerInput;

namespace HudSystem
{
    public class GameHudManager : SharedObject
    {
        protected GameModel gameModel;

        protected IHudStateSwitcher hudStateSwitcher;
        
        WindowsManager windowsManager_;

        MouseCursorManager mouseCursorManager_;

        MyPlayerInputModel inputModel_;

        NguiTools.CornerButtonsController cornerButtonsController_;

        SplashesModule.SplashScreenModel splashScreenModel_;

        public override void Init()
        {
            GetSharedObject(out mouseCursorManager_);

            GetSharedObject(out gameModel);
            GetSharedObject(out windowsManager_);

            GetSharedObject(out hudStateSwitcher);

            GetSharedObject(out inputModel_);

            GetSharedObject(out cornerButtonsController_);
            GetSharedObject(out splashScreenModel_);

            // Input starts enabled before any window event arrives; HandleAnyWindowToggled updates
            // it afterwards.
            inputModel_.EnabledByUi = true;

            gameModel.CurrentGameHudStateChanged += HandleHudStateChanged;

            windowsManager_.AnyWindowToggled += HandleAnyWindowToggled;

            // A switcher change only repositions the corner buttons and does not run the layer
            // methods again.
            hudStateSwitcher.Changed += RepositionCornerButtons;

            splashScreenModel_.VisibleChanged += HandleHudStateChanged;
        }

        public override void Dispose()
        {
            hudStateSwitcher.Changed -= RepositionCornerButtons;

            gameModel.CurrentGameHudStateChanged -= HandleHudStateChanged;
            windowsManager_.AnyWindowToggled -= HandleAnyWindowToggled;

            splashScreenModel_.VisibleChanged -= HandleHudStateChanged;
        }

        private void HandleAnyWindowToggled()
        {
            // An open window turns off UI-driven player input and makes the mouse cursor visible.
            var enabled = !windowsManager_.AnyWindowIsOpen;
            inputModel_.EnabledByUi = enabled;
            mouseCursorManager_.visibleByOpenedWindow = !enabled;
            Update();
        }

        protected virtual void ChangeSuperHighHud()
        {
            // With no splash visible this layer gets DefaultHudState, which is -1 in this class;
            // with a splash visible it gets the fixed value below.
            hudStateSwitcher.SwitchSuperHigh(
                !splashScreenModel_.Visible
                    ? DefaultHudState()
                    : 100500);
        }

        protected virtual void ChangeHighestHud()
        {
        }

        protected virtual void ChangeHighHud()
        {
            // The high layer follows the front window's own HudState while any window is open.
            hudStateSwitcher.SwitchHigh(
                !windowsManager_.AnyWindowIsOpen
                    ? DefaultHudState()
                    : windowsManager_.FrontWindow.HudState);
        }

        protected virtual void ChangeLowHud()
        {
            hudStateSwitcher.SwitchLow(gameModel.CurrentGameHudState);
        }

        /// <summary>
        /// Layers are switched from super-high down to low, and the corner buttons are repositioned
        /// last, after all layers are set.
        /// </summary>
        protected void Update()
        {
            ChangeSuperHighHud();
            ChangeHighestHud();
            ChangeHighHud();
            ChangeLowHud();

            RepositionCornerButtons();
        }

        private void RepositionCornerButtons()
        {
            cornerButtonsController_.Reposition();
        }

        private void HandleHudStateChanged()
        {
            Update();
        }

        protected virtual int DefaultHudState()
        {
            return -1;
        }
    }
}
