using System;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// The engine's core: voxel queries over the world and the rendering mode. Native rendering is
    /// what the caller asks for; the world is drawn by the native renderer or by Unity meshes.
    /// </summary>
    public class VoxelCore : IDisposable
    {
        private readonly VoxelChunkManager manager_;
        private bool nativeRendering_;

        public VoxelCore(VoxelChunkManager manager)
        {
            manager_ = manager;
        }

        /// <summary>
        /// True once the core has stopped its work.
        /// </summary>
        public bool isFinished { get; private set; }

        /// <summary>
        /// Returns the mode now in force.
        /// </summary>
        public bool EnableNativeRendering(bool enable)
        {
            nativeRendering_ = enable;
            return nativeRendering_;
        }

        public bool IsNativeRenderingEnabled()
        {
            return nativeRendering_;
        }

        /// <summary>
        /// False where the world is not loaded; inside it, the voxel there, air (0) included.
        /// </summary>
        public bool GetVoxel(VoxelKey globalKey, out Voxel voxel)
        {
            var found = manager_.GetVoxel(globalKey);
            voxel = new Voxel { Value = found.value, Rotation = (byte) found.rotation };
            return manager_.IsLoaded(globalKey / manager_.ChunkSize);
        }

        public void ShowRendererStatus()
        {
            Log.Info("Voxel renderer: {0}, world {1} chunks", nativeRendering_ ? "native" : "unity mesh", manager_.sizeOfWorldInChunks);
        }

        /// <summary>
        /// Nothing is in view until the engine places its view again.
        /// </summary>
        public void ResetRenderer()
        {
            manager_.ClearView();
        }

        public void Dispose()
        {
            isFinished = true;
        }
    }
}
