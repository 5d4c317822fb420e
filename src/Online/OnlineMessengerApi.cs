using System;
using System.Collections.Generic;
using Handler = (string command, System.Action<Online.IOnlineMessenger> add, System.Action<Online.IOnlineMessenger> remove);

namespace Online
{
	/// <summary>
	/// Base of the online APIs: their command handlers and commands go through the messenger the
	/// connection has when the API first uses it. Replies and pushes come on the main thread. Dispose
	/// removes the API's handlers.
	/// </summary>
	public class OnlineMessengerApi : SharedObject
	{
		private readonly List<Handler> handlers_ = new List<Handler>();
		private IOnlineMessenger messenger_;

		protected virtual IOnlineMessenger Messenger
		{
			get { return messenger_ ?? (messenger_ = GetSharedObject<OnlineConnection>().Messenger); }
		}

		public override void Dispose()
		{
			RemoveHandlers(null);
		}

		/// <summary>
		/// Handlers of one command run in ascending sort order, those of equal sort in the order added.
		/// </summary>
		public void AddCommandHandler<T>(string command, Action<T> handler, int sort = 0) where T : RemoteMessage, new()
		{
			Handler entry = (command, messenger => messenger.AddCommandHandler(command, handler, sort), messenger => messenger.RemoveCommandHandler(handler));
			handlers_.Add(entry);
			if (Messenger != null)
			{
				entry.add(Messenger);
			}
		}

		public void Send(RemoteCommand command)
		{
			SendCommand(command, null, false);
		}

		public void Send(RemoteCommand command, Action callback)
		{
			SendCommand(command, args => callback.SafeInvoke(), false);
		}

		/// <summary>
		/// The callback gets the reply as it came.
		/// </summary>
		public void Send(RemoteCommand command, Action<AmfArgs> callback)
		{
			SendCommand(command, callback, false);
		}

		public void Send<T>(RemoteCommand command, Action<T> callback) where T : RemoteMessage, new()
		{
			Send(command, callback, false);
		}

		/// <summary>
		/// The callback gets the reply read into a new T. A silent command is not logged.
		/// </summary>
		public void Send<T>(RemoteCommand command, Action<T> callback, bool silent) where T : RemoteMessage, new()
		{
			SendCommand(command, args =>
			{
				var reply = new T { silent = silent };
				reply.Deserialize(args.amf);
				callback.SafeInvoke(reply);
			}, silent);
		}

		/// <summary>
		/// Adds every handler of this API to the messenger.
		/// </summary>
		protected void AddHandlers(IOnlineMessenger messenger)
		{
			foreach (var entry in handlers_)
			{
				entry.add(messenger);
			}
		}

		/// <summary>
		/// Removes this API's handlers of the command, or all of them for null.
		/// </summary>
		protected void RemoveHandlers(string command)
		{
			for (var i = handlers_.Count - 1; i >= 0; i--)
			{
				if (command == null || handlers_[i].command == command)
				{
					if (Messenger != null)
					{
						handlers_[i].remove(Messenger);
					}
					handlers_.RemoveAt(i);
				}
			}
		}

		private void SendCommand(RemoteCommand command, Action<AmfArgs> callback, bool silent)
		{
			if (!silent && DeveloperSettings.logNetwork)
			{
				Log.Online("Send " + command);
			}
			if (Messenger == null)
			{
				Log.Warning("{0}: {1} not sent, no messenger", GetType().Name, command.cmd);
				return;
			}
			Messenger.Send(new MessageArgs { amf = command.Serialize(), command = command.cmd, response = callback });
		}
	}
}
