/*
 * Turns mouse scroll wheel input into the camera distance option, clamped to that option's bounds,
 * and turns third person on only above a distance of 1. It subscribes to per-frame updates once
 * data loads and unsubscribes on Dispose.
 */
namespace PlayerCameraModule
{
    using SolleTo.Infrastructure;
    using GameOptionsModule;

    public class CameraDistancePcController : SharedObject
    {
        private GameOptionsController gameOptions_;

        private PlayerSetupsEntries option_;

        private UnityEvent unityEvent_;

        public bool enabled;

        public CameraDistancePcController()
        {
            enabled = true;
        }

        public override void Dispose()
        {
            if (unityEvent_ != null)
            {
                unityEvent_.Unsubscribe(UnityEventType.Update, Update);
            }
        }

        public override void OnDataLoaded()
        {
            // Without a CAMERA_DISTANCE setup nothing subscribes and unityEvent_ stays null, so
            // Dispose skips unsubscribing.
            if (!GameOptionsContentMap.PlayerSetups.TryGetValue(GameOptionsType.CAMERA_DISTANCE, out option_))
            {
                return;
            }
            GetSharedObject(out unityEvent_);
            GetSharedObject(out gameOptions_);
            unityEvent_.Subscribe(UnityEventType.Update, Update, null);
        }

        private void Update()
        {
            if (!enabled)
            {
                return;
            }
            float axis = UnityEngine.Input.GetAxis("Mouse ScrollWheel");
            if (axis != 0f)
            {
                // Example: value 1.2 with axis -0.1 gives 1.1, still above 1, so third person
                // stays on.
                float distance = option_.NumberValue + axis;
                distance = UnityEngine.Mathf.Clamp(distance, option_.value_min, option_.value_max);
                gameOptions_.SetValue(GameOptionsType.CAMERA_DISTANCE, distance);
                gameOptions_.SetValue(GameOptionsType.THIRD_PERSON, distance > 1f);
            }
        }
    }
}
