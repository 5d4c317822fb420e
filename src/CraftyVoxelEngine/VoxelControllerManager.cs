namespace CraftyVoxelEngine
{
    /// <summary>
    /// The controllers of the current map's interactive voxels.
    /// </summary>
    public class VoxelControllerManager : SharedObject
    {
    }
}
