using PlayerModule;
using UnityEngine;

namespace ProjectilesModule
{
    /// <summary>
    /// What a shot's ray meets: a player, a voxel or another collider; nothing met reads as Infinity.
    /// Nearer hits come first.
    /// </summary>
    public struct ProjectileRaycastHit : System.IComparable<ProjectileRaycastHit>
    {
        public ProjectileTargetType targetType;
        public PlayerModel actor;
        public Collider collider;
        public Vector3 point;
        public float distance;
        public VoxelKey? voxelKey;
        public bool ranged;

        public int CompareTo(ProjectileRaycastHit other)
        {
            return distance.CompareTo(other.distance);
        }
    }
}
