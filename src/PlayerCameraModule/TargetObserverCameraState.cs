/*
 * Third-person camera state with near-instant position smoothing of 0.01 that keeps auto-aim off
 * on both entering and leaving.
 */
namespace PlayerCameraModule
{
    public class TargetObserverCameraState : ThirdPersonCameraState
    {
        public TargetObserverCameraState() : base("TargetObserverCameraState")
        {
            positionSmoothTime_ = 0.01f;
        }

        protected override void OnEnter()
        {
            base.OnEnter();
            cameraInputModel_.autoAimEnabled = false;
        }

        protected override void OnExit()
        {
            cameraInputModel_.autoAimEnabled = false;
            base.OnExit();
        }
    }
}
