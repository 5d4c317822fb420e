/*
 * When directInOutLogic is on, asks the server for a mob sync and completes when a sync response
 * arrives. Otherwise it completes at once.
 */
using Online;
using PlayerModule;
using RemoteData;
using SolleTo.Infrastructure;

namespace PrimePlayers
{
    public class SyncMobsTask : AsynchronousTask
    {
        public override void Start()
        {
            PlayerModelsHolder playerModelsHolder = Shared.Get<PlayerModelsHolder>();
            if(playerModelsHolder.directInOutLogic == false)
            {
                Complete();
                return;
            }
            MobsModule.Online.IMobsClientOnline mobsClientOnline;
            Shared.Get(out mobsClientOnline);
            // Subscribes before sending, so a response to this request reaches
            // HandleInstanceSynced.
            mobsClientOnline.SyncResponseRecieved += HandleInstanceSynced;
            mobsClientOnline.SendSyncMobs();
        }

        private void HandleInstanceSynced(SyncMobsResponse syncMobsResponse)
        {
            Complete();
        }
    }
}
