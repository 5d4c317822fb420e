/*
 * Player resource messaging contract. It sends an item use by slot id or a resource value by
 * resource id, and raises events for the matching responses and for incoming PlayerUseItemMessage.
 */
using System;
using SolleTo.Infrastructure;
using ItemActions;
using JetBrains.Annotations;
using Online;
using PlayerModule;
using RemoteDataModule;

namespace PlayerResourcesModule
{
    public interface IPlayerResourcesOnline : ISharedObject
    {
        event Action<UseItemResponse> UseItemResponceReceived;
        event Action<SetConsumableResourcesResponse> SetResourceValueResponseReceived;
        event Action<PlayerUseItemMessage> PlayerUseItemReceived;

        void SendUseItem(string slotId);
        void SendSetResourceValue(int resourceId, float value);
    }
}
