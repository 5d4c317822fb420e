namespace CraftyVoxelEngine.FX
{
    /// <summary>
    /// The voxel effects of the current map (particles of dug voxels).
    /// </summary>
    public class VoxelFxManager : SharedObject
    {
    }
}
