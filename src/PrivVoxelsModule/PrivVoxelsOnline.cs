using CraftyVoxelEngine;
using Online;
using RemoteDataModule;

namespace PrivVoxelsModule
{
    /// <summary>
    /// The server side of the player's private voxels: a lootable voxel the player destroys is
    /// reported and kept for its respawn, and the server's list of destroyed voxels is asked for
    /// once the map is in, so the ones still waiting stay destroyed.
    /// </summary>
    public class PrivVoxelsOnline : OnlineMessengerApi
    {
        private PrivVoxelsSpawnController spawnController_;

        public override void OnDataLoaded()
        {
            GetSharedObject(out spawnController_);
            Send<PrivSyncVoxelsResponse>(new PrivSyncVoxelsCommand(), spawnController_.PrivVoxelsSyncReceived);
        }

        public void SendVoxelDestroyed(int voxelId, VoxelKey globalKey)
        {
            spawnController_.SetVoxelDestroyed(globalKey, voxelId, true);
            Send(new PrivVoxelDestroyCommand(voxelId, globalKey));
        }
    }
}
