using SolleTo.Infrastructure;
using UnityEngine;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// Casts the player camera's ray into the voxel world each frame and keeps what it hits in the
    /// interaction model that the current map hands in; nothing while raycasts are locked.
    /// </summary>
    public class VoxelRaycastManager : SharedObject
    {
        /// <summary>
        /// How far from the camera a voxel can be reached.
        /// </summary>
        public float distance = 8f;

        private VoxelEngine engine_;
        private CameraManager cameraManager_;
        private UnityEvent unityEvent_;
        private VoxelInteractionModel model_;

        public override void Init()
        {
            GetSharedObject(out engine_);
            GetSharedObject(out cameraManager_);
            GetSharedObject(out unityEvent_);
            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void Dispose()
        {
            unityEvent_.Unsubscribe(UnityEventType.Update, Update);
        }

        public void SetModel(VoxelInteractionModel model)
        {
            model_ = model;
        }

        private void Update()
        {
            if (model_ == null || engine_.manager.lockRaycast || cameraManager_.PlayerCamera == null)
            {
                return;
            }
            var camera = cameraManager_.PlayerCamera.transform;
            model_.rayHit = Raycast(camera.position, camera.forward, distance);
        }

        /// <summary>
        /// Walks the voxels the ray crosses, one cell boundary at a time, up to the distance; the first
        /// voxel that is not air is the hit.
        /// </summary>
        public VoxelRaycastHit Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            direction = direction.normalized;
            var key = new VoxelKey(origin);
            var previous = key;
            var step = new VoxelKey(direction.x > 0 ? 1 : -1, direction.y > 0 ? 1 : -1, direction.z > 0 ? 1 : -1);
            var next = new Vector3(Boundary(origin.x, direction.x, key.x), Boundary(origin.y, direction.y, key.y), Boundary(origin.z, direction.z, key.z));
            var delta = new Vector3(Delta(direction.x), Delta(direction.y), Delta(direction.z));
            var travelled = 0f;
            while (travelled <= maxDistance)
            {
                Voxel voxel;
                if (engine_.core.GetVoxel(key, out voxel) && voxel.Value != 0)
                {
                    return new VoxelRaycastHit { success = true, Full = key, Free = previous, distance = travelled };
                }
                previous = key;
                if (next.x <= next.y && next.x <= next.z)
                {
                    travelled = next.x;
                    next.x += delta.x;
                    key.x += step.x;
                }
                else if (next.y <= next.z)
                {
                    travelled = next.y;
                    next.y += delta.y;
                    key.y += step.y;
                }
                else
                {
                    travelled = next.z;
                    next.z += delta.z;
                    key.z += step.z;
                }
            }
            return VoxelRaycastHit.EmptyMessage;
        }

        /// <summary>
        /// The distance along the ray to the first cell boundary on one axis.
        /// </summary>
        private static float Boundary(float origin, float direction, int cell)
        {
            if (direction == 0)
            {
                return float.PositiveInfinity;
            }
            return ((direction > 0 ? cell + 1 : cell) - origin) / direction;
        }

        private static float Delta(float direction)
        {
            return direction == 0 ? float.PositiveInfinity : Mathf.Abs(1f / direction);
        }
    }
}
