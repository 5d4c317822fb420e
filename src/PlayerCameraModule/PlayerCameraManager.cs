namespace PlayerCameraModule
{
    using GameOptionsModule;
    using MyPlayerInput;
    using PlayerModule.MyPlayer;
    using RaycastModule;
    using SolleTo.Infrastructure;
    using UnityEngine;

    /// <summary>
    /// The player's camera: each frame it looks at the local player from TargetDistance behind
    /// (0 in the first person), turned by the touches of the rotate zone, and toward the auto-aim
    /// target while there is one within autoAimMaxAngle, stopping short of the first voxel behind
    /// the player. Option 28 is the third-person distance, option 31 whether the view is
    /// third-person.
    /// </summary>
    public class PlayerCameraManager : SharedObject
    {
        private CameraManager cameraManager_;
        private MyPlayerModel myPlayerModel_;
        private InputManager inputManager_;
        private GameOptionsController gameOptions_;
        private UnityEvent unityEvent_;
        private readonly ICameraObstacleSensor obstacleSensor_ = new CameraVoxelObstacleSensor();
        private float distance_;
        private bool thirdPerson_;
        private float yaw_;
        private float pitch_;

        public Camera PlayerCamera { get; private set; }

        public Transform Transform { get; private set; }

        /// <summary>
        /// The shared input, which carries the auto-aim target.
        /// </summary>
        public InputModel InputModel { get; private set; }

        /// <summary>
        /// The cameras that draw with the player camera.
        /// </summary>
        public CameraStack Camera { get; private set; }

        /// <summary>
        /// A camera on the object that clears the given buffers and draws the layers of the mask, at
        /// the depth.
        /// </summary>
        public static Camera Createcamera(GameObject gameObject, CameraClearFlags clearFlags, int cullingMask, int depth)
        {
            var camera = gameObject.AddComponent<Camera>();
            camera.clearFlags = clearFlags;
            camera.cullingMask = cullingMask;
            camera.depth = depth;
            return camera;
        }

        public float TargetDistance
        {
            get { return thirdPerson_ ? distance_ : 0f; }
        }

        public override void Init()
        {
            GetSharedObject(out cameraManager_);
            GetSharedObject(out myPlayerModel_);
            GetSharedObject(out inputManager_);
            GetSharedObject(out gameOptions_);
            GetSharedObject(out unityEvent_);
            InputModel = GetSharedObject<InputModel>();
            PlayerCamera = new GameObject("PlayerCamera", typeof(Camera)).GetComponent<Camera>();
            Transform = PlayerCamera.transform;
            Camera = new CameraStack(PlayerCamera);
            // Auto-aim takes targets within half the view's angle, those on the screen.
            InputModel.autoAimMaxAngle = PlayerCamera.fieldOfView / 2f;
            cameraManager_.PlayerCamera = PlayerCamera;
            unityEvent_.Subscribe(UnityEventType.LateUpdate, LateUpdate);
        }

        public override void OnDataLoaded()
        {
            gameOptions_.AddHandler(GameOptionsType.CAMERA_DISTANCE, HandleDistanceChanged);
            gameOptions_.AddHandler(GameOptionsType.THIRD_PERSON, HandleThirdPersonChanged);
        }

        public override void Dispose()
        {
            unityEvent_.Unsubscribe(UnityEventType.LateUpdate, LateUpdate);
            gameOptions_.RemoveHandler(HandleDistanceChanged);
            gameOptions_.RemoveHandler(HandleThirdPersonChanged);
            if (cameraManager_.PlayerCamera == PlayerCamera)
            {
                cameraManager_.PlayerCamera = null;
            }
            Object.Destroy(PlayerCamera.gameObject);
        }

        private void HandleDistanceChanged(float value)
        {
            distance_ = value;
        }

        private void HandleThirdPersonChanged(bool value)
        {
            thirdPerson_ = value;
        }

        private void LateUpdate()
        {
            if (inputManager_.MobileInput != null)
            {
                // A drag to the right turns the view right, a drag up tilts it up, at most
                // straight up or down.
                Vector2 rotation = inputManager_.MobileInput.Rotation;
                yaw_ += rotation.x;
                pitch_ = Mathf.Clamp(pitch_ - rotation.y, -89f, 89f);
            }
            Vector3 target = myPlayerModel_.model.Position + Vector3.up * MyPlayerInputContentMap.PlayerSettings.cameraHeight;
            if (InputModel.autoAimTarget.HasValue)
            {
                // The view's middle passes through the target above the player, so it is turned to
                // look from there at the auto-aim point.
                Vector3 aim = (InputModel.autoAimTarget.Value - target).normalized;
                if (Vector3.Angle(Quaternion.Euler(pitch_, yaw_, 0f) * Vector3.forward, aim) <= InputModel.autoAimMaxAngle)
                {
                    yaw_ = Mathf.Atan2(aim.x, aim.z) * Mathf.Rad2Deg;
                    pitch_ = -Mathf.Asin(aim.y) * Mathf.Rad2Deg;
                }
            }
            Transform.rotation = Quaternion.Euler(pitch_, yaw_, 0f);
            float distance = TargetDistance;
            RaycastResult obstacle;
            if (obstacleSensor_.Raycast(target, -Transform.forward, distance, out obstacle))
            {
                distance = Mathf.Max(0f, obstacle.distance - 0.1f);
            }
            Transform.position = target - Transform.forward * distance;
            Camera.Distance = distance;
            Camera.TargetWithOffset = target;
        }
    }
}
