/*
 * Connects the HUD jump and action buttons and the keyboard to gameplay input. Action-button
 * presses reach InputMediator as HoldInstant button input and clicks as Click input, both limited
 * to Attack, Build and Dig. The V key drives a private input instance so that it follows the same
 * press path. Space or the jump button sets and clears the input model's jumpingPending flag.
 */
using SolleTo.Infrastructure;
using HudSystem;
using MyPlayerInput;
using UnityEngine;
using InputInstance = SolleTo.Infrastructure.InputInstance;

namespace InteractiveInputModule
{
    public class PlayerActionsHudObserver : SharedObject
    {
        private InputMediator inputMediator_;
        private PlayerControlHudController playerHudController_;
        private MyPlayerInputModel inputModel_;

        /// <summary>
        /// Taken from GuiModuleHolder in OnDataLoaded; Dispose unhooks its handlers only when it
        /// was set.
        /// </summary>
        private PlayerControlsHud playerHud_;
        private InputInstance keyboardAttack_;
        private KeyboardInputManager keyboardInputManager_;

        public override void Dispose()
        {
            if (playerHud_ != null)
            {
                playerHud_.jumpButton.click.Pressed -= HandleJumpButtonPressed;
                playerHud_.jumpButton.click.Released -= HandleJumpButtonReleased;
                playerHud_.actionButton.click.Pressed -= ReportPress;
                playerHud_.actionButton.click.Clicked -= ReportClick;
                playerHud_.actionAltButton.click.Pressed -= ReportPress;
                playerHud_.actionAltButton.click.Clicked -= ReportClick;
            }
        }

        public override void OnDataLoaded()
        {
            GetSharedObject(out inputMediator_);
            GetSharedObject(out keyboardInputManager_);
            GetSharedObject(out inputModel_);

            playerHud_ = GuiModuleHolder.Get<PlayerControlsHud>();

            playerHud_.jumpButton.click.Pressed += HandleJumpButtonPressed;
            playerHud_.jumpButton.click.Released += HandleJumpButtonReleased;

            playerHud_.actionButton.click.Pressed += ReportPress;
            playerHud_.actionButton.click.Clicked += ReportClick;
            playerHud_.actionAltButton.click.Pressed += ReportPress;
            playerHud_.actionAltButton.click.Clicked += ReportClick;

            keyboardInputManager_.ButtonPressed += HandleButtonPressed;
            keyboardInputManager_.ButtonReleased += HandleButtonReleased;
            // A standalone instance gives keyboard attacks their own ClickUtility, so hold
            // instances created from V presses subscribe to its Released event rather than a HUD
            // button's.
            keyboardAttack_ = new InputInstance(false, 0);
            keyboardAttack_.ClickUtility.Pressed += ReportPress;
        }

        private void HandleButtonPressed(object sender, InputEventArgs e)
        {
            if (e.keyCode == KeyCode.V)
            {
                keyboardAttack_.ClickUtility.Press();
            }

            if (e.keyCode == KeyCode.Space)
            {
                // The jump handlers ignore their button argument, so null is passed for keys.
                HandleJumpButtonPressed(null);
            }
        }

        private void HandleButtonReleased(object sender, InputEventArgs e)
        {
            if (e.keyCode == KeyCode.V)
            {
                keyboardAttack_.ClickUtility.Release();
            }

            if (e.keyCode == KeyCode.Space)
            {
                HandleJumpButtonReleased(null);
            }
        }

        private void HandleJumpButtonPressed(ActionButtonHierarchy button)
        {
            inputModel_.jumpingPending = true;
        }

        private void HandleJumpButtonReleased(ActionButtonHierarchy button)
        {
            inputModel_.jumpingPending = false;
        }

        public override void OnReset()
        {
            // Cleared on reset so that a jump held during the reset does not carry over.
            inputModel_.jumpingPending = false;
        }

        private void ReportClick(ActionButtonHierarchy obj)
        {
            // A finished click is sent as Click input, so ValidateType keeps only entries whose
            // Action is Click.
            inputMediator_.ProcessButton(obj.inputInstance, PlayerInteractiveData.HoldType.Click,
                                         InputPlayerAction.Attack, InputPlayerAction.Build, InputPlayerAction.Dig);
        }

        private void ReportPress(InputInstance inputInstance)
        {
            // A press is sent as HoldInstant input, so InputMediator keeps the resulting instances
            // and re-validates them every fixed update until release.
            inputMediator_.ProcessButton(inputInstance, PlayerInteractiveData.HoldType.HoldInstant,
                                         InputPlayerAction.Attack, InputPlayerAction.Build, InputPlayerAction.Dig);
        }

        private void ReportPress(ActionButtonHierarchy obj)
        {
            // Both action buttons share this handler and differ only in the input instance passed
            // on.
            ReportPress(obj.inputInstance);
        }
    }
}
