namespace CraftyVoxelEngine
{
    /// <summary>
    /// The meshes the engine built for one voxel id.
    /// </summary>
    public class MessageVoxelRendered : DataSerializable
    {
        public int voxelId;
        public Mesh[] meshHolder;
    }
}
