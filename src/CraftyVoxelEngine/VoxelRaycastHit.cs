namespace CraftyVoxelEngine
{
    /// <summary>
    /// What a ray met in the voxel world: the solid voxel it hit (Full) and the free cell it came
    /// through just before (Free), where a block would be built.
    /// </summary>
    public struct VoxelRaycastHit
    {
        public static readonly VoxelRaycastHit EmptyMessage = new VoxelRaycastHit();

        public bool success;
        public VoxelKey Full;
        public VoxelKey Free;
        public float distance;
    }
}
