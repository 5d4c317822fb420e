/*
 * Registers a handler for incoming "priv_voxel" messages and passes each one, parsed as a
 * PrivVoxelMessage, to subscribers of PrivVoxelMessageReceived.
 */
using System;
using Online;

namespace RemoteDataModule
{
    public class PrivVoxelsListener : OnlineMessengerApi
    {
        public event Action<PrivVoxelMessage> PrivVoxelMessageReceived;

        public override void Init()
        {
            AddCommandHandler<PrivVoxelMessage>("priv_voxel", message => {PrivVoxelMessageReceived.SafeInvoke(message);});
        }
    }
}
