using System;
using OnlineModule;

namespace Online
{
	/// <summary>
	/// The connection to the game server: the messenger of the chosen transport, made by
	/// ConnectionFactory and connected to the server of the online settings. Each time it connects it
	/// sends the sync; every message that comes goes to the SyncModels' updates before its handlers.
	/// Connecting again replaces the messenger.
	/// </summary>
	public class OnlineConnection : SharedObject
	{
		private ISyncOnlineController sync_;
		private Action synced_;

		public event Action<IOnlineMessenger> MessengerChanged;

		public IOnlineMessenger Messenger { get; private set; }

		public override void Init()
		{
			GetSharedObject(out sync_);
			sync_.SyncPlayerResponseRecieved += HandleSynced;
		}

		public override void Dispose()
		{
			sync_.SyncPlayerResponseRecieved -= HandleSynced;
			Messenger?.Dispose();
			Messenger = null;
		}

		/// <summary>
		/// synced is called once, when the reply to the sync has filled the SyncModels.
		/// </summary>
		public void Connect(ConnectionType type, Action synced = null)
		{
			var messenger = ConnectionFactory.GetMessenger(type);
			if (messenger == null)
			{
				return;
			}
			Messenger?.Dispose();
			Messenger = messenger;
			synced_ = synced;
			messenger.Connected += () => sync_.SendSync("Connected");
			messenger.MessageRecieved += args => GetSharedObject<SyncModelsManager>().Update(args.amf);
			// The SyncModels' own pushes, which the update above reads: registered, they count as handled.
			foreach (var push in new[] { "requirements_update", "money_update", "slot_update", "weapons_update", "unlocked_artikul_update" })
			{
				messenger.AddCommandHandler<RemoteMessage>(push, message => { });
			}
			MessengerChanged.SafeInvoke(messenger);

			var settings = OnlineContentMap.OnlineModule;
			messenger.Connect(new MessengerSettings
			{
				host = settings.gameServer,
				port = type == ConnectionType.Http ? settings.gameServerHttpPort : settings.gameServerTcpPort
			});
		}

		private void HandleSynced(AmfArgs args)
		{
			var synced = synced_;
			synced_ = null;
			synced.SafeInvoke();
		}
	}
}
