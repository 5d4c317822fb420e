using UnityEngine;

namespace RaycastModule
{
    /// <summary>
    /// One raw hit of a physics or voxel raycaster; nearer hits come first.
    /// </summary>
    public struct RaycastResult : System.IComparable<RaycastResult>
    {
        public bool success;
        public IRawRaycaster raycaster;
        public Transform transform;
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public int rayIndex;
        public VoxelKey voxelKey;

        public int CompareTo(RaycastResult other)
        {
            return distance.CompareTo(other.distance);
        }
    }
}
