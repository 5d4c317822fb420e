namespace CraftyVoxelEngine
{
    /// <summary>
    /// The engine's settings: the chunk size, how far the view reaches, and the per-voxel data
    /// that content gives.
    /// </summary>
    public class VoxelEngineSettings
    {
        public VoxelKey ChunkSize = new VoxelKey(16, 16, 16);

        public float viewRange = 64f;

        /// <summary>
        /// Indexed by voxel id; null where the content has no voxel.
        /// </summary>
        public BaseVoxelData[] VoxelsData { get; private set; }

        public void SetVoxelsData(BaseVoxelData[] data)
        {
            VoxelsData = data;
        }
    }
}
