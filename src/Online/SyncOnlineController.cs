using System;
using RemoteDataModule;

namespace Online
{
	/// <summary>
	/// Sends the sync and gives its reply to every SyncModel, through SyncModelsManager, before
	/// SyncPlayerResponseRecieved.
	/// </summary>
	public class SyncOnlineController : SwitchableOnlineMessengerApi, ISyncOnlineController
	{
		public event Action<AmfArgs> SyncPlayerResponseRecieved;

		public void SendSync(string reason)
		{
			Send(new SyncCommand(reason), HandleSync);
		}

		private void HandleSync(AmfArgs args)
		{
			GetSharedObject<SyncModelsManager>().Sync(args.amf, false);
			SyncPlayerResponseRecieved.SafeInvoke(args);
		}
	}
}
