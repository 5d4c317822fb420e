/*
 * Camera obstacle sensor that casts a world ray through the shared RaycastController against the
 * collidable voxel layer alone. The sensor is also the raycast's result solver: hits on objects
 * carrying a PlayerModelHolder are rejected so player models do not count as obstacles, and all
 * other hits go to the default solver.
 */
using SolleTo.Infrastructure;
using RaycastModule;
using UnityEngine;

namespace MyPlayerInput
{
    public class CameraVoxelObstacleSensor: RaycastModule.DefaultRaycastResultSolver, PlayerCameraModule.ICameraObstacleSensor
    {
        private RaycastController raycastController_;
        
        public bool Raycast(Vector3 origin, Vector3 direction, float distance, out RaycastResult result)
        {
            result = new RaycastResult();
            // The controller is looked up on every call; when none is shared, the method returns
            // false with an empty result.
            if (!Shared.TryGet(out raycastController_))
            {
                return false;
            }

            var args = new RaycastArgs(global::RaycastModule.RaycastTypeMask.World)
            {
                origin = origin,
                direction = direction,
                distance = distance,
                
                raycastAll = true,
                ignoreNoCollide = true,

                layerMask = 1 << voxelConsts.CollideVoxelLayer //only voxel layer
            };

            return raycastController_.Raycast(args, this, out result);
        }

        protected override bool ResolvePhysicResult(ref RaycastResult hit, out RaycastResult result, out bool breakRaycast)
        {
            // Rejects the hit without breaking the raycast, so later hits along the ray still get
            // resolved.
            if (hit.transform.GetComponent<PlayerModelHolder>())
            {
                result = new RaycastResult();
                breakRaycast = false;
                return false;
            }

            return base.ResolvePhysicResult(ref hit, out result, out breakRaycast);
        }
    }
}
