namespace CraftyVoxelEngine
{
    public static class VoxelMath
    {
        /// <summary>
        /// The index of a key inside a chunk of 16 voxels a side: x, then z, then y, four bits each,
        /// so (1, 2, 3) gives 0x321.
        /// </summary>
        public static int KeyToIndexHex(VoxelKey localKey)
        {
            return localKey.x | (localKey.z << 4) | (localKey.y << 8);
        }
    }
}
