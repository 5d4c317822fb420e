namespace CraftyVoxelEngine
{
    /// <summary>
    /// A chunk whose voxels were loaded or changed, by its key in the chunk grid.
    /// </summary>
    public class MessageChunkChanged : DataSerializable
    {
        public VoxelKey chunkKey;
    }
}
