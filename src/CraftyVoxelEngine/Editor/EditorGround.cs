using UnityEngine;

namespace CraftyVoxelEngine.Editor
{
    public static class EditorGround
    {
        /// <summary>
        /// The point on the first voxel under the position (the position when there is none).
        /// </summary>
        public static Vector3 Below(Vector3 position)
        {
            var hit = Shared.Get<VoxelRaycastManager>().Raycast(position, new Vector3(0f, -1f, 0f), 256f);
            return hit.success ? new Vector3(position.x, hit.Full.y + 1, position.z) : position;
        }
    }
}
