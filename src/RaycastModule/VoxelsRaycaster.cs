/*
 * Casts a ray through the shared VoxelRaycastManager and, on a hit, adds one raw result with the
 * hit point, distance, ray index and voxel key.
 */
using System.Collections.Generic;
using CraftyVoxelEngine;

namespace RaycastModule
{
    /// <summary>
    /// The raw voxel hit of a ray, through the voxel engine's raycast.
    /// </summary>
    public class VoxelsRaycaster : IRawRaycaster
    {
        public RaycastType Type { get { return RaycastType.Voxels; } }

        public int Priority { get { return 0; } }

        public bool Raycast(ref RaycastArgs args, IList<RaycastResult> rawResults)
        {
            VoxelRaycastManager voxels;
            // Returns false without casting when the mask excludes voxels or no
            // VoxelRaycastManager is registered.
            if ((args.typeMask & RaycastTypeMask.Voxels) == 0 || !Shared.TryGet(out voxels))
            {
                return false;
            }
            // A positive voxelDistance replaces distance as the length of the cast.
            VoxelRaycastHit hit = voxels.Raycast(args.origin, args.direction, args.voxelDistance > 0 ? args.voxelDistance : args.distance);
            if (!hit.success)
            {
                return false;
            }
            rawResults.Add(new RaycastResult
            {
                success = true,
                raycaster = this,
                point = args.origin + args.direction.normalized * hit.distance,
                distance = hit.distance,
                rayIndex = args.rayIndex,
                voxelKey = hit.Full,
            });
            return true;
        }
    }
}
