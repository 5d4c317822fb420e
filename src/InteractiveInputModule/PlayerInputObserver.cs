/*
 * Turns each touch into at most one tap or one delayed hold for the input mediator. On pointer
 * down it subscribes click and hold-by-duration handlers to that touch. Whichever fires first
 * unsubscribes both, so the other cannot also dispatch. Rotate-type touches are also sent as
 * rotate-zone input before every touch is processed as screen input with the same hold type.
 * Shared objects are fetched in OnDataLoaded.
 */
using SolleTo.Infrastructure;

namespace InteractiveInputModule
{
    public class PlayerInputObserver : SharedObject
    {
        public override void OnDataLoaded()
        {
            this.GetSharedObject(out inputManager_);
            this.GetSharedObject(out inputMediator_);
            inputManager_.PointerDown += HandlePointerDown;
        }

        private void HandleClicked(InputInstance instance)
        {
            // Unsubscribing first keeps a later hold or click on this touch from dispatching a
            // second time.
            Unsibscribe(instance);
            if (instance.type == MobileInputType.Rotate)
            {
                inputMediator_.ProcessInput(new InputSource(instance, PlayerInteractiveData.Source.ROTATE_ZONE, PlayerInteractiveData.HoldType.TAP));
            }

            inputMediator_.ProcessScreen(instance, PlayerInteractiveData.HoldType.TAP);
        }

        private void HandleHold(InputInstance instance)
        {
            Unsibscribe(instance);
            if (instance.type == MobileInputType.Rotate)
            {
                inputMediator_.ProcessInput(new InputSource(instance, PlayerInteractiveData.Source.ROTATE_ZONE, PlayerInteractiveData.HoldType.HOLD_DELAY));
            }

            inputMediator_.ProcessScreen(instance, PlayerInteractiveData.HoldType.HOLD_DELAY);
        }

        /// <summary>
        /// Handlers attach per touch, so each pressed touch carries its own subscription pair.
        /// </summary>
        private void HandlePointerDown(object sender, InputEventArgs e)
        {
            InputInstance instance = e.touch;
            instance.ClickUtility.Clicked += HandleClicked;
            instance.ClickUtility.HoldStartedByDuration += HandleHold;
        }

        private void Unsibscribe(InputInstance instance)
        {
            instance.ClickUtility.Clicked -= HandleClicked;
            instance.ClickUtility.HoldStartedByDuration -= HandleHold;
        }

        private InputManager inputManager_;
        private InputMediator inputMediator_;
    }
}
