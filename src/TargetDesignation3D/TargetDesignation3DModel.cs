using UnityEngine;

namespace TargetDesignation3D
{
    /// <summary>
    /// What the 3D pointer shows: the target it points at and the direction to it (none while
    /// null), whether it is hidden, and the distances that tilt and fade it. With lookFromPlayer the
    /// pointer is turned by the direction from the player, and hiddenByDistance tells that the
    /// player is nearer the target than the arrow's hide distance.
    /// </summary>
    public class TargetDesignation3DModel : SharedObject
    {
        public Vector3? target;
        public Vector3? direction;
        public bool hidden;
        public bool hiddenByDistance;
        public bool lookFromPlayer = true;
        public float minDistance = 2f;
        public float maxDistance = 10f;
        public bool hidePointerByDistance = true;
        public float minAlphaDistance = 2f;
        public float maxAlphaDistance = 5f;
    }
}
