namespace CraftyVoxelEngine
{
    /// <summary>
    /// Builds many voxels of the current map at once.
    /// </summary>
    public class VoxelMassBuilder : SharedObject
    {
    }
}
