/*
 * Carries the inputs of a raycast: which types and layers to hit, the ray's origin, direction and
 * length, and options read by the raycasters. The defaults hit every type on Unity's default
 * raycast layers and start from a world point.
 */
using UnityEngine;

namespace RaycastModule
{
    /// <summary>
    /// What a raycast looks for and along which ray; the dispersion raycasters move the ray for each
    /// of their rays.
    /// </summary>
    public class RaycastArgs : System.IDisposable
    {
        public RaycastTypeMask typeMask = RaycastTypeMask.All;
        public Vector3 origin;
        public Vector3 direction;
        public float distance;
        public bool raycastAll;
        public bool ignoreNoCollide;
        public bool ignoreProjectile;
        public int layerMask = Physics.DefaultRaycastLayers;
        public float? cone;
        public RaycasterMode mode;
        public RaycastOrigin originType = RaycastOrigin.WorldPoint;
        /// <summary>
        /// When above zero, VoxelsRaycaster uses this length for the voxel cast instead of
        /// distance.
        /// </summary>
        public float voxelDistance;
        /// <summary>
        /// Copied into each raw result so a hit can be matched to the ray that made it.
        /// </summary>
        public int rayIndex;
        public float sphereRadius;
        public bool log;

        public RaycastArgs()
        {
        }

        public RaycastArgs(RaycastTypeMask typeMask)
        {
            this.typeMask = typeMask;
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        public override string ToString()
        {
            return string.Format("RaycastArgs: {0} from {1} to {2}, distance {3}, mode {4}", typeMask, origin, direction, distance, mode);
        }
    }
}
