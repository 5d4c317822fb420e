using CraftyVoxelEngine;
using InteractiveInputModule;
using PlayerModule.MyPlayer;
using SolleTo.Infrastructure;
using UnityEngine;

namespace MyPlayerInput
{
    /// <summary>
    /// Moves the local player over the voxels of the loaded map, one Update a frame: the movement
    /// keys and the move joystick walk it along the legs' facing (slower in the air), the jump asked
    /// for lifts it to the jump height, and it falls faster and faster, up to the top fall speed,
    /// until it stands on a voxel. A voxel in the body's way stops it; pushing against one for the
    /// auto-jump delay jumps. Each new place goes to the voxel engine, which puts it in the player's
    /// model. The legs carry the body, the eyes are the camera the legs turn with. Flying (the
    /// input model's editor mode) it has no gravity and moves where the eyes look, at the flight
    /// speed; with no-clip no voxel is in its way.
    /// </summary>
    public class PersonInputController
    {
        /// <summary>
        /// How far under the feet a voxel counts as the ground.
        /// </summary>
        private const float GroundDistance = 0.05f;

        protected readonly Transform legsTransform_;
        protected readonly Transform eyesTransform_;

        /// <summary>
        /// Whether the player did an action (build, dig, attack ...) at the last Update, and when it
        /// last did one.
        /// </summary>
        protected bool lastInteractiveAction_;
        protected float lastInteractiveActionMoment_;

        private readonly MyPlayerModel myPlayerModel_;
        private readonly MyPlayerInputModel playerInput_;
        private readonly InputManager inputManager_;
        private readonly InteractiveInputModel interactiveInputModel_;
        private readonly VoxelEngine voxelEngine_;
        private float verticalSpeed_;
        private float pushingTime_;

        public PersonInputController(Transform legsTransform, Transform eyesTransform)
        {
            legsTransform_ = legsTransform;
            eyesTransform_ = eyesTransform;
            Shared.Get(out myPlayerModel_);
            Shared.Get(out playerInput_);
            Shared.Get(out inputManager_);
            Shared.Get(out interactiveInputModel_);
            Shared.Get(out voxelEngine_);
        }

        public virtual void Update()
        {
            UpdateInteractiveAction(interactiveInputModel_.InputAction != InputPlayerAction.Idle);
            if (!voxelEngine_.spawned || myPlayerModel_.model.IsDead)
            {
                return;
            }
            var settings = MyPlayerInputContentMap.PlayerSettings;
            var deltaTime = UnityEvent.deltaTime;
            var position = myPlayerModel_.model.Position;
            var grounded = verticalSpeed_ <= 0f && Blocked(position - new Vector3(0f, GroundDistance, 0f), GroundDistance);

            var walk = Vector2.zero;
            if (playerInput_.EnabledByUi && playerInput_.EnabledByGameState)
            {
                walk = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
                if (inputManager_.MobileInput != null)
                {
                    walk += inputManager_.MobileInput.Move;
                }
                if (walk.sqrMagnitude > 1f)
                {
                    walk = walk.normalized;
                }
            }
            var flying = playerInput_.flying;
            var facing = flying ? eyesTransform_ : legsTransform_;
            var step = (facing.right * walk.x + facing.forward * walk.y)
                * ((flying ? settings.flightSpeed : playerInput_.moveSpeed * (grounded ? 1f : settings.inAirMoveRatio)) * deltaTime);
            var stopped = false;
            foreach (var axis in new[] { new Vector3(step.x, 0f, 0f), new Vector3(0f, flying ? step.y : 0f, 0f), new Vector3(0f, 0f, step.z) })
            {
                if (axis == Vector3.zero)
                {
                    continue;
                }
                if (Blocked(position + axis, settings.bodyHeight))
                {
                    stopped = true;
                }
                else
                {
                    position += axis;
                }
            }

            pushingTime_ = stopped && grounded ? pushingTime_ + deltaTime : 0f;
            if (flying)
            {
                verticalSpeed_ = 0f;
            }
            else if (grounded && (playerInput_.jumpingPending || pushingTime_ >= settings.autoJumpDelay))
            {
                // The jump is taken; holding the button asks again only after it is let go.
                playerInput_.jumpingPending = false;
                pushingTime_ = 0f;
                verticalSpeed_ = Mathf.Sqrt(2f * settings.fallSpeed * settings.jumpHeight);
            }
            else if (grounded)
            {
                verticalSpeed_ = 0f;
            }
            else
            {
                verticalSpeed_ = Mathf.Max(verticalSpeed_ - settings.fallSpeed * deltaTime, -settings.fallSpeedMax);
            }

            var rise = new Vector3(0f, verticalSpeed_ * deltaTime, 0f);
            if (rise.y != 0f && Blocked(position + rise, settings.bodyHeight))
            {
                // Falling it lands on the voxel under it; rising it stops under the one over its head.
                if (verticalSpeed_ < 0f)
                {
                    position.y = Mathf.Floor(position.y + rise.y) + 1f;
                }
                verticalSpeed_ = 0f;
            }
            else
            {
                position += rise;
            }

            if (position != myPlayerModel_.model.Position)
            {
                voxelEngine_.SetPosition(position);
            }
            legsTransform_.position = position;
        }

        /// <summary>
        /// Turns the legs, and the player's facing, to where the camera looks.
        /// </summary>
        protected void AlignRotationWithCamera()
        {
            var yaw = eyesTransform_.eulerAngles.y;
            if (Mathf.Abs(Mathf.DeltaAngle(yaw, legsTransform_.eulerAngles.y)) < 0.01f)
            {
                return;
            }
            legsTransform_.rotation = Quaternion.Euler(0f, yaw, 0f);
            myPlayerModel_.model.Rotation = new Vector3(0f, yaw, 0f);
            voxelEngine_.SetDirection(yaw);
        }

        protected virtual void UpdateInteractiveAction(bool hasAction)
        {
            lastInteractiveAction_ = hasAction;
            if (hasAction)
            {
                lastInteractiveActionMoment_ = UnityEvent.time;
            }
        }

        /// <summary>
        /// Whether a voxel fills any cell of the body standing at the feet: the body's radius around
        /// them, and its height over them; never with no-clip.
        /// </summary>
        private bool Blocked(Vector3 feet, float height)
        {
            if (playerInput_.noClip)
            {
                return false;
            }
            var radius = MyPlayerInputContentMap.PlayerSettings.bodyRadius;
            // A hair inside each side, so a body that only touches a voxel is not in it.
            const float inside = 0.001f;
            for (var x = Mathf.FloorToInt(feet.x - radius + inside); x <= Mathf.FloorToInt(feet.x + radius - inside); x++)
            {
                for (var y = Mathf.FloorToInt(feet.y + inside); y <= Mathf.FloorToInt(feet.y + height - inside); y++)
                {
                    for (var z = Mathf.FloorToInt(feet.z - radius + inside); z <= Mathf.FloorToInt(feet.z + radius - inside); z++)
                    {
                        Voxel voxel;
                        if (voxelEngine_.core.GetVoxel(new VoxelKey(x, y, z), out voxel) && voxel.Value != 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
