namespace CraftyVoxelEngine
{
    /// <summary>
    /// Says whether a voxel may be built or dug at the key; a silent check reports nothing.
    /// </summary>
    public delegate bool VoxelInteractionValidator(bool silent, VoxelKey globalKey);
}
