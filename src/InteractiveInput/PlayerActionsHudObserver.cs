/*
 * Connects HUD buttons and keyboard keys to player input. The jump button and Space set or clear
 * the jump-pending flag on the player input model. Action buttons and the V key feed
 * InputMediator.ProcessButton as a Hold on press and, for HUD buttons, as a Click on click,
 * limited to Attack, Build and Dig entries.
 */
using SolleTo.Infrastructure;
using MyPlayerInput;
using UnityEngine;

namespace InteractiveInput
{
    public class PlayerActionsHudObserver : SharedObject
    {
        private InputMediator inputMediator_;
        private MyPlayerInputModel inputModel_;
        /// <summary>
        /// Gives the V key an InputInstance of its own, so hold instances created for it have a
        /// ClickUtility whose Released event can end them.
        /// </summary>
        private InputInstance keyboardAttack_;
        private KeyboardInputManager keyboardInputManager_;
        private PlayerControlsHud playerHud_;
        public override void Dispose() {
            if (playerHud_ != null) {
                playerHud_.jumpButton.click.Pressed -= HandleJumpButtonPressed;
                playerHud_.jumpButton.click.Released -= HandleJumpButtonReleased;
                playerHud_.actionButton.click.Pressed -= ReportPress;
                playerHud_.actionButton.click.Clicked -= ReportClick;
                playerHud_.actionAltButton.click.Pressed -= ReportPress;
                playerHud_.actionAltButton.click.Clicked -= ReportClick;
            }
        }
        
        public override void OnDataLoaded() {
            this.GetSharedObject(out inputMediator_);
            this.GetSharedObject(out keyboardInputManager_);
            this.GetSharedObject(out inputModel_);
        
            // Relies on PlayerControlHudController's OnDataLoaded having added this HUD.
            playerHud_ = HudSystem.GuiModuleHolder.Get<PlayerControlsHud>();
            playerHud_.jumpButton.click.Pressed += HandleJumpButtonPressed;
            playerHud_.jumpButton.click.Released += HandleJumpButtonReleased;
            playerHud_.actionButton.click.Pressed += ReportPress;
            playerHud_.actionButton.click.Clicked += ReportClick;
            playerHud_.actionAltButton.click.Pressed += ReportPress;
            playerHud_.actionAltButton.click.Clicked += ReportClick;
            keyboardInputManager_.ButtonPressed += HandleButtonPressed;
            keyboardInputManager_.ButtonReleased += HandleButtonReleased;
            keyboardAttack_ = new InputInstance(false, 0);
            keyboardAttack_.ClickUtility.Pressed += ReportPress;
        }

        private void HandleButtonPressed(object sender, InputEventArgs e) {
            if (e.keyCode == KeyCode.V) {
                // Press and Release act on keyboardAttack_'s ClickUtility, and ReportPress listens
                // to its Pressed event.
                keyboardAttack_.ClickUtility.Press();
            }

            if (e.keyCode == KeyCode.Space) {
                // The jump handlers ignore their button argument, so null is passed for keyboard
                // input.
                HandleJumpButtonPressed(null);
            }
        }

        private void HandleButtonReleased(object sender, InputEventArgs e) {
            if (e.keyCode == KeyCode.V) {
                keyboardAttack_.ClickUtility.Release();
            }

            if (e.keyCode == KeyCode.Space) {
                HandleJumpButtonReleased(null);
            }
        }

        private void HandleJumpButtonPressed(ActionButtonHierarchy button) {
            inputModel_.jumpingPending = true;
        }

        private void HandleJumpButtonReleased(ActionButtonHierarchy button) {
            inputModel_.jumpingPending = false;
        }

        public override void OnReset() {
            // Clears the flag so a reset while jump is held does not leave it pending.
            inputModel_.jumpingPending = false;
        }

        private void ReportClick(ActionButtonHierarchy obj) {
            // A click uses HoldType.Click, so no hold instance is kept.
            inputMediator_.ProcessButton(obj.inputInstance, (int) PlayerInteractiveData.HoldType.Click, InputPlayerAction.Attack, InputPlayerAction.Build, InputPlayerAction.Dig);
        }

        private void ReportPress(InputInstance inputInstance) {
            // Hold makes the mediator track the resulting instances until this inputInstance fires
            // Released.
            inputMediator_.ProcessButton(inputInstance, (int) PlayerInteractiveData.HoldType.Hold, InputPlayerAction.Attack, InputPlayerAction.Build, InputPlayerAction.Dig);
        }

        private void ReportPress(ActionButtonHierarchy obj) {
            ReportPress(obj.inputInstance);
        }
    }
}
