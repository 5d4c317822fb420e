namespace TcpIpVoxels
{
    /// <summary>
    /// Tells the server of the voxels the player builds and digs.
    /// </summary>
    public interface IMyVoxelsOnline : ISharedObject
    {
        void SendCreateVoxel(int artikulId, VoxelKey globalKey, string slotName, byte rotation = 0);

        void SendDestroyVoxel(VoxelKey globalKey, string slotName, int? voxelId, int? rotation = null);
    }
}
