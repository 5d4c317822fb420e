namespace CraftyVoxelEngine
{
    /// <summary>
    /// A voxel with its global key, as the engine sets several at once.
    /// </summary>
    public struct KeyedVoxel
    {
        public VoxelKey key;
        public Voxel voxel;

        public KeyedVoxel(VoxelKey key, ushort value, byte rotation)
        {
            this.key = key;
            voxel = new Voxel { Value = value, Rotation = rotation };
        }
    }
}
