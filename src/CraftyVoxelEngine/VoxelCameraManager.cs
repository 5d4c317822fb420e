/*
 * Hands the player camera to the native voxel renderer, can add a child camera that clears depth
 * or draws the skybox, and answers whether the chunk around a world position counts as visible.
 * Init must run first, because it fetches the camera manager, engine and renderer that the other
 * methods use. Init stops the player camera from clearing its own buffers. Dispose destroys the
 * added camera and asks the engine to reset its position.
 */
using SolleTo.Infrastructure;
using UnityEngine;

namespace CraftyVoxelEngine
{
    public class VoxelCameraManager : SharedObject
    {
        CameraManager cameraManager_;

        Camera        clearCamera_;
        VoxelEngine   voxelEngine_;

        NativeVoxelRenderer nativeRenderer_;

        /// <summary>
        /// When false, Init adds no clear camera and EnableSkybox does nothing.
        /// </summary>
        public bool addClearDepthCamera = false;

        public override void Init()
        {
            GetSharedObject(out cameraManager_);
            GetSharedObject(out voxelEngine_);
            GetSharedObject(out nativeRenderer_);

            if (addClearDepthCamera)
            {
                CreateClearCamera();
            }

            nativeRenderer_.mainCamera = cameraManager_.PlayerCamera;
            // The player camera no longer clears colour or depth itself.
            cameraManager_.PlayerCamera.clearFlags = CameraClearFlags.Nothing;
        }

        public void CreateClearCamera()
        {
            var go = new GameObject("Deph buffer clearing Camera");
            DontDestroyOnLoad(go);
            clearCamera_                = go.AddComponent<Camera>();
            // A culling mask of zero renders no objects, so this camera only clears depth.
            clearCamera_.cullingMask    = 0;
            clearCamera_.clearFlags     = CameraClearFlags.Depth;
            clearCamera_.depth          = 4;
            clearCamera_.allowHDR       = false;
            // Parenting with worldPositionStays false puts it at the player camera's local origin,
            // so it follows that camera.
            clearCamera_.transform.SetParent(cameraManager_.PlayerCamera.transform, false);
        }

        public void EnableSkybox(bool enable = true)
        {
            if (clearCamera_)
            {
                clearCamera_.clearFlags = enable ? CameraClearFlags.Skybox : CameraClearFlags.Depth;
            }
        }

        public override void Dispose()
        {
            if (clearCamera_)
            {
                Destroy(clearCamera_.gameObject);

                clearCamera_ = null;
                nativeRenderer_.mainCamera = null;
            }

            if (voxelEngine_ != null)
            {
                voxelEngine_.resetPositionPending = true;
            }
        }

        public bool GetVisibleByChunkState(Vector3 position, bool includeRenderingStatus, bool checkMesh = true,
            bool debug = false, bool visibleEmpty = false)
        {
            if (voxelEngine_ == null)
            {
                Exc.Report(3008, "Voxel engine disposed");
                return false;
            }

            var key             = new VoxelKey(position);
            var isMesh          = NativeVoxelRenderer.IsMeshAtPosition(key);
            // Voxel coordinates divided by 16 give the chunk grid key used for the three state
            // queries below.
            var gridKey         = key / 16f;
            var viewState       = voxelEngine_.manager.GetChunkViewState(gridKey);
            var dataState       = voxelEngine_.manager.GetChunkDataState(gridKey);
            var targetDataState = voxelEngine_.manager.GetChunkTargetDataState(gridKey);

            if (debug)
            {
                Log.Info($"TEST: GetVisibleByChunkState viewState:{viewState} dataState:{dataState} targState:{targetDataState} isMesh:{isMesh}");
            }

            // Example: with checkMesh true, a mesh at the voxel returns true at once; otherwise
            // viewState 1, dataState 2 and targetDataState 9 give false.
            if (checkMesh)
            {
                if (isMesh) return true;
            }
            if (viewState == 1)
            {
                return dataState >= 3 && targetDataState == 9;
            }

            // Outside viewState 1, the chunk counts as visible only when visibleEmpty is set and
            // the target data state is below 9.
            return visibleEmpty && targetDataState < 9;
        }
    }
}
