using CraftyVoxelEngine.Content;
using InventoryModule;

namespace CraftyVoxelEngine.Editor
{
    /// <summary>
    /// How many voxels of one id the map holds, with the voxel's content and the artikul that
    /// builds it (null where none is known).
    /// </summary>
    public class StatVoxelData
    {
        public int Id;
        public int Count;
        public VoxelsEntries Voxel;
        public ArtikulsEntries Artikul;
    }
}
