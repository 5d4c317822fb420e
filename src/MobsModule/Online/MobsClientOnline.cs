using System;
using Online;
using RemoteData;
using RemoteDataModule;

namespace MobsModule.Online
{
	/// <summary>
	/// The mob pushes over TCP (mob_in, mob_out, mob_change_owner) and the sync_mobs request; the
	/// offline mobs raise the same events through InvokeIn and InvokeOut.
	/// </summary>
	public class MobsClientOnline : OnlineMessengerApi, IMobsClientOnline
	{
		public event Action<MobInMessage> MobIn;
		public event Action<MobOutMessage> MobOut;
		public event Action<MobChangeOwnerMessage> MobOwnerChange;
		public event Action<SyncMobsResponse> SyncResponseRecieved;

		public override void Init()
		{
			base.Init();
			AddCommandHandler<MobInMessage>(ServerCommands.mobInMessage, InvokeIn);
			AddCommandHandler<MobOutMessage>(ServerCommands.mobOutMessage, InvokeOut);
			AddCommandHandler<MobChangeOwnerMessage>(ServerCommands.mobChangeOwnerMessage, message => MobOwnerChange?.Invoke(message));
		}

		public void SendSyncMobs()
		{
			Send<SyncMobsResponse>(new SyncMobsCommand(), response => SyncResponseRecieved?.Invoke(response));
		}

		public void InvokeIn(MobInMessage message)
		{
			MobIn?.Invoke(message);
		}

		public void InvokeOut(MobOutMessage message)
		{
			MobOut?.Invoke(message);
		}
	}
}
