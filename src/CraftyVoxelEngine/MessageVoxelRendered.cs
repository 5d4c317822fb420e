namespace CraftyVoxelEngine
{
    /// <summary>
    /// The meshes the engine built for one voxel id.
    /// </summary>
    public class MessageVoxelRendered : DataSerializable
    {
        public Mesh[] meshHolder;
    }
}
