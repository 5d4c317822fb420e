using UnityEngine;

namespace ProjectilesModule
{
    /// <summary>
    /// Where the player's next shot goes: the camera ray and what it meets, set each frame by the aim.
    /// </summary>
    public class ProjectileTarget
    {
        public Vector3 raycastPosition;
        public Vector3 raycastDirection;
        public float distanceOffset;
        public float voxelMaxDistance;
        public ProjectileRaycastHit hit;
    }
}
