using System;
using System.Collections.Generic;
using System.Linq;
using NativeAmf;
using SolleTo.Concurrent;
using SolleTo.Utils;
using Handler = (int sort, System.Delegate handler, System.Action<AmfArgs> invoke);

namespace Online
{
	/// <summary>
	/// AMF messages over a transport. Each command gets the next sequence number under "seq"; the
	/// message that comes back with it is the reply and goes to the command's callback alone. A message
	/// without a seq is a push and goes to the handlers of its "cmd", in sort order (one the protocol names
	/// and nothing handles is dropped). What the transport
	/// reports is queued and handled on the main thread, once a frame.
	/// </summary>
	public class NetworkMessenger : IOnlineMessenger
	{
		/// <summary>
		/// The commands the server may send (RemoteDataModule.ServerCommands).
		/// </summary>
		private static readonly HashSet<string> ProtocolCommands = new HashSet<string>(
			typeof(RemoteDataModule.ServerCommands).GetFields().Where(field => field.IsLiteral).Select(field => (string) field.GetRawConstantValue()));

		private readonly INetwork network_;
		private readonly ConcurrentQueue<Action> received_ = new ConcurrentQueue<Action>("NetworkMessenger", ConcurrentQueueMode.Locked);
		private readonly Dictionary<int, Action<AmfArgs>> pending_ = new Dictionary<int, Action<AmfArgs>>();
		private readonly Dictionary<string, List<Handler>> handlers_ = new Dictionary<string, List<Handler>>();
		private int seq_;
		private bool connected_;

		public NetworkMessenger(INetwork network)
		{
			network_ = network;
			network_.Connected += () => received_.TryEnqueue(HandleConnected);
			network_.MessageRecieved += bytes => received_.TryEnqueue(() => HandleMessage(bytes));
			network_.Disconnected += reason => received_.TryEnqueue(() => HandleDisconnected(reason));
			ThreadPool.Proxy.Update += HandleUpdate;
		}

		public event Action<AmfArgs> MessageRecieved;
		public event Action Connected;
		public event Action Disconnected;
		public event MessageReview SendRequested;

		public bool AllowSend { get; set; }
		public bool Authentificated { get; set; }
		public MessengerSettings Settings { get; private set; }

		public bool IsActive
		{
			get { return connected_; }
		}

		public void Connect(MessengerSettings settings)
		{
			Settings = settings;
			network_.Connect(settings);
		}

		/// <summary>
		/// Closes the transport without a report; commands still waiting get no reply.
		/// </summary>
		public void Disconnect()
		{
			network_.Dispose();
			received_.Clear();
			pending_.Clear();
			connected_ = false;
			AllowSend = false;
		}

		public void Dispose()
		{
			Disconnect();
			ThreadPool.Proxy.Update -= HandleUpdate;
		}

		/// <summary>
		/// Not connected, the message is dropped with a warning.
		/// </summary>
		public void Send(MessageArgs args)
		{
			if (!connected_ || !AllowSend)
			{
				Log.Warning("NetworkMessenger: {0} not sent, no connection", args.command);
				return;
			}
			args.seq = ++seq_;
			AmfPlugin.TrySetIntByString(args.amf.ptr, "seq", args.seq);
			SendRequested?.Invoke(ref args);
			args.bytes = AmfPlugin.Serialize(args.amf.ptr);
			if (args.response != null)
			{
				pending_[args.seq] = args.response;
			}
			if (!network_.Send(args))
			{
				pending_.Remove(args.seq);
			}
		}

		public void AddCommandHandler<T>(string commandName, Action<T> handler, int sort = 0) where T : RemoteMessage, new()
		{
			List<Handler> list;
			if (!handlers_.TryGetValue(commandName, out list))
			{
				handlers_[commandName] = list = new List<Handler>();
			}
			var index = list.FindLastIndex(entry => entry.sort <= sort) + 1;
			list.Insert(index, (sort, handler, args =>
			{
				var message = new T();
				message.Deserialize(args.amf);
				handler.SafeInvoke(message);
			}));
		}

		public void RemoveCommandHandler<T>(Action<T> handler) where T : RemoteMessage, new()
		{
			foreach (var list in handlers_.Values)
			{
				list.RemoveAll(entry => entry.handler == (Delegate) handler);
			}
		}

		private void HandleUpdate()
		{
			received_.DequeueAll(action => action());
		}

		private void HandleConnected()
		{
			connected_ = true;
			AllowSend = true;
			Authentificated = true;
			Connected.SafeInvoke();
		}

		private void HandleDisconnected(string reason)
		{
			var wasConnected = connected_;
			connected_ = false;
			AllowSend = false;
			pending_.Clear();
			Exc.Report(wasConnected ? ExcMap.SOCKET_ERROR : ExcMap.SOCKET_INIT_CONNECTION_FAILED,
				"Disconnected from the game server", Settings.host + ":" + Settings.port, reason);
			Disconnected.SafeInvoke();
		}

		private void HandleMessage(byte[] bytes)
		{
			var args = new AmfArgs { bytes = bytes };
			try
			{
				args.amf = AmfPlugin.Deserialize(bytes, 0, bytes.Length);
			}
			catch (FormatException e)
			{
				Exc.Report(ExcMap.SOCKET_UNABLE_TO_PARSE_AMF, "Unable to parse a message", this, bytes.Length, e);
				return;
			}
			AmfPlugin.TryGetStringByString(args.amf.ptr, "cmd", out args.command, null);
			AmfPlugin.TryGetIntByString(args.amf.ptr, "seq", out args.seq);
			if (DeveloperSettings.logNetwork)
			{
				Log.Online("Received " + (args.command ?? "reply") + " seq " + args.seq);
			}
			MessageRecieved.SafeInvoke(args);

			if (args.seq != 0)
			{
				Action<AmfArgs> response;
				if (pending_.Remove(args.seq, out response))
				{
					response.SafeInvoke(args);
				}
				return;
			}
			List<Handler> list;
			if (args.command == null || !handlers_.TryGetValue(args.command, out list) || list.Count == 0)
			{
				// A push of the protocol that nothing handles now (the location or match it is for is not, or
				// no longer, there) is dropped; only a message the protocol does not name is reported.
				if (ProtocolCommands.Contains(args.command))
				{
					Log.Online("No handler now for " + args.command);
					return;
				}
				Exc.Report(ExcMap.SOCKET_UNKNOWN_MESSAGE, "No handler for a message", this, args.command);
				return;
			}
			foreach (var entry in list.ToArray())
			{
				entry.invoke(args);
			}
		}
	}
}
