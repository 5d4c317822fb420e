/*
 * Shared object for drops, with events for a created drop, a changed drop and a loot-take
 * response. SendLootTake names one drop id and the loot ids to take from it.
 */
namespace LootOnlineModule
{
    using System;
    using RemoteData;

    public interface ILootOnline : ISharedObject
    {
        event Action<InstanceDropCreateMessage> InstanceDropCreate;
        event Action<InstanceDropChangeMessage> InstanceDropChange;
        event Action<InstanceLootTakeResponse> InstanceLootTakeResponceReceived;
        void SendLootTake(int dropId, int[] lootIds);
    }
}
