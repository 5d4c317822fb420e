/*
 * Sends voxel unlock requests, either paid with money or met through quest requirements; the
 * replies arrive through the matching events.
 */
using RemoteData;
using System;

namespace CreativeModeModule
{
  public interface IUnlockedVoxelsShopOnline : ISharedObject
  {
    event Action<UnlockArtikulResponse> UnlockedVoxelsForMoneyReceived;
    event Action<UnlockArtikulByRequirementsResponse> UnlockedVoxelsForQuestReceived;

    void SendUnlockVoxelForMoney(int voxelId);

    void SendUnlockVoxelForQuest(int voxelId);
  }
}
