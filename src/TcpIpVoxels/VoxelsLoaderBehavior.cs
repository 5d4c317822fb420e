/*
 * Voxel networking contracts. One sends voxel create and destroy requests by global key and raises
 * SpawnLoot with a LootMessage array. The other requests a map sync and raises VoxelPacketRecieved
 * with a MapChunksMessage.
 */
using System;
using SolleTo.Infrastructure;
using CraftyVoxelEngine;
using JetBrains.Annotations;
using Online;
using RemoteData;
using RemoteDataModule;
namespace TcpIpVoxels
{
    public interface IMyVoxelsController : ISharedObject
    {
        event Action<LootMessage[]> SpawnLoot;
        void SendCreateVoxel(int artikulId, VoxelKey globalKey, string slotName, byte rotation = 0);
        void SendDestroyVoxel(VoxelKey globalKey, string slotId, int? voxelId = null, int? rotation = null);
    }

    public interface IVoxelsSyncOnline : ISharedObject
    {
        event Action<MapChunksMessage> VoxelPacketRecieved;
        void SendSyncMap();
    }
}
