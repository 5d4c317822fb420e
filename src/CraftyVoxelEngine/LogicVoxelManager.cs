namespace CraftyVoxelEngine
{
    /// <summary>
    /// The voxel logic of the current map (voxels that change when covered).
    /// </summary>
    public class LogicVoxelManager : SharedObject
    {
    }
}
