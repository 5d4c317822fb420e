/*
 * Casts rays from the player's screen aim point each frame to find what the player targets, and
 * prepares the data a fired projectile will use. Init pulls the shared services, builds one
 * reusable result solver and hooks Update, and Dispose unhooks it. Update runs RaycastEnemy, which
 * narrows RaycastPlaymate's result to actors in conflict with the player. It then sets the player
 * model's looking-at flags and fills its projectile target through SetupProjectileType.
 * OnDataLoaded copies the melee cone settings into the raycast controller.
 */
namespace Combat
{
    using SolleTo.Infrastructure;
    using CraftyVoxelEngine;
    using ProjectilesModule;
    using RaycastModule;
    using UnityEngine;
    using PlayerModule;
    using PlayerCameraModule;

    public class CombatRaycastManager : SharedObject
    {
        #region FIELDS
        private PlayerCameraManager cameraManager_;
        private PlayerModule.MyPlayer.MyPlayerModel myPlayerModel_;
        private CombatInteraction combatInteraction_;
        private RaycastController raycastController_;
        private VoxelInteraction voxelInteraction_;
        private InputModel inputModel_;
        private UnityEvent unityEvent_;
        private VoxelEngine voxelEngine_;
        /// <summary>
        /// One solver is reused by every raycast call, so each call overwrites its Owner and
        /// IgnoreFriends before casting.
        /// </summary>
        private ProjectileRaycastResultSolver raycastResultSolver_;
        #endregion

        #region METHODS

        public override void Init()
        {
            GetSharedObject(out cameraManager_);
            GetSharedObject(out myPlayerModel_);
            GetSharedObject(out raycastController_);
            GetSharedObject(out combatInteraction_);
            GetSharedObject(out voxelInteraction_);
            GetSharedObject(out inputModel_);
            GetSharedObject(out unityEvent_);
            GetSharedObject(out voxelEngine_);

            raycastResultSolver_ = new ProjectileRaycastResultSolver();

            // Update runs only while this subscription holds, and Dispose removes the same
            // handler.
            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void OnDataLoaded()
        {
            // Melee cone angle and step come from the craft settings and are set once when data
            // loads, not per cast.
            raycastController_.MeleeRaycastDispersionAngle = InventoryModule.InventoryContentMap.CraftSettings.meleeAttackConeAngle;
            raycastController_.MeleeRaycastDispersionStep = InventoryModule.InventoryContentMap.CraftSettings.meleeAttackConeStep;
        }

        public override void Dispose()
        {
            unityEvent_.Unsubscribe(UnityEventType.Update, Update);
        }

        /// <param name="respectOffset">Ignore friends and congestions (use respectOffset = true only withs short range processing)</param>
        public ProjectileRaycastHit RaycastPlaymate(Vector2 screenPosition, float distance, int layerMask, bool respectOffset, float? cone)
        {
            raycastResultSolver_.Owner = myPlayerModel_.model;
            raycastResultSolver_.IgnoreFriends = respectOffset;

            // Distance is extended by the camera's target distance, so a range of 3 with a target
            // distance of 4 gives a 7-unit ray. AllIn mode is used only when respectOffset is set
            // and the player holds neither a ranged weapon nor an instrument, and Normal is used
            // otherwise.
            var arguments = new RaycastArgs
            {
                typeMask = RaycastTypeMask.World,
                origin = screenPosition,
                originType = RaycastOrigin.Screen,
                raycastAll = true,
                layerMask = layerMask,
                cone = cone,
                distance = distance + cameraManager_.TargetDistance,
                mode = respectOffset && !myPlayerModel_.IsRangedWeapon && !combatInteraction_.IsInsturment ? RaycasterMode.AllIn : RaycasterMode.Normal,
            };

            ProjectileRaycastHit result;
            raycastController_.Raycast(arguments, raycastResultSolver_, out result);

            return result;
        }
        /// <param name="respectOffset">Ignore friends and congestions (use respectOffset = true only withs short range processing)</param>
        public ProjectileRaycastHit RaycastVoxel(float distance, int layerMask, bool respectOffset)
        {
            raycastResultSolver_.Owner = myPlayerModel_.model;
            raycastResultSolver_.IgnoreFriends = respectOffset;

            // Same set-up as RaycastPlaymate, but against voxels, aimed at the input target, and
            // with no cone.
            var arguments = new RaycastArgs
            {
                typeMask = RaycastTypeMask.Voxels,
                origin = inputModel_.Target,
                originType = RaycastOrigin.Screen,
                raycastAll = true,
                layerMask = layerMask,
                cone = null,
                distance = distance + cameraManager_.TargetDistance,
                mode = respectOffset && !myPlayerModel_.IsRangedWeapon && !combatInteraction_.IsInsturment ? RaycasterMode.AllIn : RaycasterMode.Normal,
            };

            ProjectileRaycastHit result;
            raycastController_.Raycast(arguments, raycastResultSolver_, out result);

            return result;
        }

        public ProjectileRaycastHit RaycastEnemy(float attackCone, int layerFlags = 20480)
        {
            // A cone of zero or less becomes null, so the cast has no cone, while a cone of 15
            // stays 15.
            float? cone = attackCone > 0 ? new float?(attackCone) : null;
            // Ranged weapons reach as far as the voxel view range, and melee weapons only to the
            // weapon's optimal range.
            var distance = myPlayerModel_.IsRangedWeapon ? voxelEngine_.settings.viewRange : myPlayerModel_.model.weapon.OptimalRange;

            var hit = RaycastPlaymate(inputModel_.Target, distance, layerFlags, true, cone);

            // An actor not in conflict with the player is dropped from the hit, but the rest of
            // the hit stays. An actor whose conflictStatus is null is kept.
            if (hit.actor != null && hit.actor.conflictStatus != null && !hit.actor.conflictStatus.InConflictWithMyPlayer())
            {
                hit.actor = null;
            }

            return hit;
        }

        private void Update()
        {
            var hit = RaycastEnemy(myPlayerModel_.model.weapon.AttackCone);
            var actor = hit.actor;
            var hasHit = actor != null;
            var isOutOfReach = false;
            if (hasHit)
            { 
                // Reach is the optimal range plus the camera target distance, the same sum the
                // cast adds. With 3 and 4, a hit at 8 is out of reach, which matters for ranged
                // weapons whose ray goes further.
                isOutOfReach = hit.distance > myPlayerModel_.model.weapon.OptimalRange + cameraManager_.TargetDistance;
            }
            myPlayerModel_.LookingAtEnemy = hasHit && actor.conflictStatus.InConflictWithMyPlayer() && !myPlayerModel_.model.conflictStatus.InSafeZone && !isOutOfReach;
            // The pers id is set only while LookingAtEnemy holds and is cleared to null otherwise.
            myPlayerModel_.LookingAtPersId = (myPlayerModel_.LookingAtEnemy) ? actor.persId : null;

            SetupProjectileType(hit);
        }

        private void SetupProjectileType(ProjectileRaycastHit hit)
        {
            // Camera origin, direction and distance are written first and are overwritten below
            // only for hits nearer than the camera distance.
            var projectileTarget = myPlayerModel_.model.projectileTarget;
            projectileTarget.raycastDirection = cameraManager_.Transform.forward;
            projectileTarget.raycastPosition = cameraManager_.Transform.position;
            projectileTarget.distanceOffset = cameraManager_.Camera.Distance;

            switch (hit.targetType)
            {
                case ProjectileTargetType.Infinity:
                    {
                        var normalizedDirection = cameraManager_.Transform.forward.normalized;
                        // A hit with no target gets an aim point 500 units along the camera's
                        // forward direction.
                        hit.point = cameraManager_.Transform.position + normalizedDirection * 500.0f;
                    }
                    break;
                default:
                    // When the hit point is closer to the camera than the camera's distance, the
                    // ray origin is moved back from the hit point along forward by the shortfall.
                    // A distance of 5 with a hit 2 away gives hit.point minus forward times 3.
                    if (Vector3.Distance(cameraManager_.Camera.Position, hit.point) < cameraManager_.Camera.Distance)
                    {
                        var distance = Vector3.Distance(cameraManager_.Camera.Position, hit.point);
                        projectileTarget.raycastPosition = hit.point - cameraManager_.Transform.forward * (cameraManager_.Camera.Distance - distance);
                    }
                    break;
            }

            // The stored hit includes the point replaced above for Infinity targets.
            projectileTarget.hit = hit;
            projectileTarget.voxelMaxDistance = voxelInteraction_.model.selectedItemDistance;
        }
        #endregion
    }
}
