/*
 * Turns each touch into at most one click or delayed-hold input for InputMediator. Pointer-down
 * subscribes both ClickUtility events, and whichever handler runs first removes both, so the other
 * cannot reach the mediator for that touch.
 */
using SolleTo.Infrastructure;

namespace InteractiveInput
{
    public class PlayerInputObserver : SharedObject
    {
        private InputManager inputManager_;
        private InputMediator inputMediator_;

        public override void OnDataLoaded() {
            this.GetSharedObject(out inputManager_);
            this.GetSharedObject(out inputMediator_);
            inputManager_.PointerDown += HandlePointerDown;
        }

        private void HandleClicked(InputInstance instance) {
            Unsibscribe(instance);

            // A Rotate pointer is processed twice, first as a Stick source and then as a Screen
            // source, and each matches its own entries through ValidateType.
            if (instance.type == MobileInputType.Rotate) {
                inputMediator_.ProcessInput(new InputSource(instance, (int) PlayerInteractiveData.Source.Stick, (int) PlayerInteractiveData.HoldType.Click));
            }
            inputMediator_.ProcessScreen(instance, (int) PlayerInteractiveData.HoldType.Click);
        }

        private void HandleHold(InputInstance instance) {
            Unsibscribe(instance);

            if (instance.type == MobileInputType.Rotate) {
                // A delayed hold uses HoldType.HoldDelay, and the mediator keeps these instances
                // until the touch fires Released.
                inputMediator_.ProcessInput(new InputSource(instance, (int) PlayerInteractiveData.Source.Stick, (int) PlayerInteractiveData.HoldType.HoldDelay));
            }
            inputMediator_.ProcessScreen(instance, (int) PlayerInteractiveData.HoldType.HoldDelay);
        }

        private void HandlePointerDown(object sender, InputEventArgs e) {
            var input = e.touch;
            input.ClickUtility.Clicked += HandleClicked;
            input.ClickUtility.HoldStartedByDuration += HandleHold;
        }

        private void Unsibscribe(InputInstance instance) {
            instance.ClickUtility.Clicked -= HandleClicked;
            instance.ClickUtility.HoldStartedByDuration -= HandleHold;
        }
    }
}
