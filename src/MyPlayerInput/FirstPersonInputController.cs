/*
 * First-person input controller that, on each update, aligns rotation with the camera. It switches
 * weapon slope off on every interactive action update and turns it back on once no last
 * interactive action is set and the configured delay has passed.
 */
using PlayerCameraModule;
using UnityEngine;
using SolleTo.Infrastructure;

namespace MyPlayerInput
{
    public class FirstPersonInputController: PersonInputController
    {
        readonly MyPlayerInputModel inputModel_;

        public FirstPersonInputController(Transform legsTransform, Transform eyesTransform): base(legsTransform, eyesTransform)
        {
            Shared.Get(out inputModel_);
        }

        public override void Update()
        {
            base.Update();

            AlignRotationWithCamera();

            // With a delay of 0.5 and a last action at time 10, slope comes back only after time
            // 10.5.
            if(!lastInteractiveAction_ && UnityEvent.time > lastInteractiveActionMoment_ + MyPlayerInputContentMap.PlayerSettings.weaponMoveSlopeActionDelay)
            {
                inputModel_.weaponSlopeEnabled = true;
            }
        }

        protected override void UpdateInteractiveAction(bool hasAction)
        {
            base.UpdateInteractiveAction(hasAction);

            inputModel_.weaponSlopeEnabled = false;
        }
    }
}
