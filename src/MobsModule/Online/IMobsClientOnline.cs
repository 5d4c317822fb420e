/*
 * Shared object for mob presence, with events for mobs coming in, going out, changing owner and
 * sync responses, plus SendSyncMobs to request a sync. InvokeIn and InvokeOut take in and out
 * messages straight from a caller.
 */
namespace MobsModule.Online
{
    using System;
    using RemoteData;

    public interface IMobsClientOnline : ISharedObject
    {
        event Action<MobInMessage> MobIn;
        event Action<MobOutMessage> MobOut;
        event Action<MobChangeOwnerMessage> MobOwnerChange;
        event Action<SyncMobsResponse> SyncResponseRecieved;
        void SendSyncMobs();
        void InvokeIn(MobInMessage message);
        void InvokeOut(MobOutMessage message);
    }
}
