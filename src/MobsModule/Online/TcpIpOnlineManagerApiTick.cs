/*
 * Base for messengers that act on the shared players manager's NetworkUpdating event. Init
 * subscribes HandleNetworkUpdating, Dispose unsubscribes it, and subclasses supply the per-tick
 * work.
 */
using SolleTo.Infrastructure;
using Online;
using PlayerModule;
using PlayerModule.MyPlayer;
using PrimePlayers;
using RemoteData;
using UnityEngine;

namespace MobsModule.Online
{
    public abstract class TcpIpOnlineManagerApiTick : OnlineMessengerApi
    {
        protected PrimePlayers.NetworkPlayersManager networkPlayersManager;
        
		public override void Init()
		{
			base.Init();
            this.TrtGetSharedObject<PrimePlayers.NetworkPlayersManager>(out networkPlayersManager);
            // Without a players manager, no tick handler is attached and HandleNetworkUpdating
            // never runs.
            if (networkPlayersManager != null)
            {
                networkPlayersManager.NetworkUpdating += HandleNetworkUpdating;
            }
		}

        public override void Dispose()
		{
			if(networkPlayersManager != null)
			{
                networkPlayersManager.NetworkUpdating -= HandleNetworkUpdating;
			}
		}

        protected abstract void HandleNetworkUpdating();
    }
}
