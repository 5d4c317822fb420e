/*
 * Bridges interactive input to the player model. Changes to the input model's action are turned
 * into UI actions and interruptions, and a validator is registered with the input mediator that
 * blocks attack and dig while the selected slot is broken. Subscriptions are made in OnDataLoaded
 * and removed in Dispose.
 */
using System;
using InventoryModule;
using PlayerModule;
using SolleTo.Infrastructure;

namespace InteractiveInputModule
{
    public class PlayerInteractiveBroadcater : SharedObject
    {
        public PlayerInteractiveBroadcater()
        {
        }

        /// <summary>
        /// When false, action-change events are ignored, but the public HandleAction overload still
        /// applies actions passed to it directly.
        /// </summary>
        public bool allowDirectActionHandle;

        /// <summary>
        /// Null checks cover disposal before OnDataLoaded has fetched these objects.
        /// </summary>
        public override void Dispose()
        {
            if (inputMediator_ != null)
            {
                inputMediator_.RemoveValidator(ValidateWear);
            }

            if (interactiveInputModel_ != null)
            {
                interactiveInputModel_.InputActionChanged.Unsubscribe(this.HandleAction);
            }
        }

        public override void Init()
        {
            allowDirectActionHandle = true;
        }

        public override void OnDataLoaded()
        {
            this.GetSharedObject(out inputMediator_);
            this.GetSharedObject(out interactiveInputModel_);
            this.GetSharedObject(out myPlayerModel_);
            this.GetSharedObject(out inventoryModel_);

            interactiveInputModel_.InputActionChanged.Subscribe(HandleAction);
            inputMediator_.AddValidator(ValidateWear);
        }

        public void HandleAction(InputPlayerAction inputPlayerAction)
        {
            // Attack sets UiAction 1 and Idle sets 0; other actions leave UiAction unchanged.
            switch (inputPlayerAction)
            {
                case InputPlayerAction.Attack:
                    myPlayerModel_.UiAction = 1;
                    break;
                case InputPlayerAction.Idle:
                    myPlayerModel_.UiAction = 0;
                    break;
            }

            // Any action with a nonzero value other than Activate interrupts the player's current
            // action, e.g. Attack interrupts while Activate does not.
            if (inputPlayerAction != 0 && inputPlayerAction != InputPlayerAction.Activate)
            {
                myPlayerModel_.model.InvokeInterruptingAction();
            }
        }

        private void HandleAction()
        {
            if (!allowDirectActionHandle)
            {
                return;
            }

            HandleAction(interactiveInputModel_.InputAction);
        }

        /// <summary>
        /// Only ATTACK and DIG entries are checked; all others pass. A broken selected slot rejects
        /// them, reporting code 3504 with the item title once per source, and only while the source
        /// is still virgin.
        /// </summary>
        private bool ValidateWear(InputSource source, PlayerInteractiveEntries entry)
        {
            if (entry.PlayerAction == PlayerInteractiveData.PlayerAction.ATTACK ||
                entry.PlayerAction == PlayerInteractiveData.PlayerAction.DIG)
            {
                if (inventoryModel_.SelectedSlot.IsBroken)
                {
                    if (source.virgin && !source.exceptionReported)
                    {
                        Exc.Report(3504, inventoryModel_.SelectedSlot.Entry.Title);
                        source.exceptionReported = true;
                    }

                    return false;
                }
            }

            return true;
        }

        private InputMediator inputMediator_;
        private InteractiveInputModel interactiveInputModel_;
        private InventoryModel inventoryModel_;
        private MyPlayer.MyPlayerModel myPlayerModel_;
    }
}
