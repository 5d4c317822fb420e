/*
 * Message layer that sends MessageArgs, delivers received messages as AmfArgs, and routes commands
 * to typed handlers registered by command name with an optional sort value that defaults to 0.
 * Being IDisposable, it should be disposed once it is no longer needed.
 */
namespace Online
{
	using System;
	using RemoteData;

	public interface IOnlineMessenger : IDisposable
	{
		event Action<AmfArgs> MessageRecieved;
		event Action Connected;
		event Action Disconnected;
		/// <summary>
		/// SendRequested uses MessageReview, which receives the args by ref, so a subscriber can
		/// change the outgoing message.
		/// </summary>
		event MessageReview SendRequested;

		bool AllowSend { get; set; }
		bool Authentificated { get; set; }
		MessengerSettings Settings { get; }
		bool IsActive { get; }

		void Connect(MessengerSettings settings);
		void Disconnect();	
		void Send(MessageArgs args);
		void RemoveCommandHandler<T>(Action<T> handler) where T : RemoteMessage, new();
		/// <summary>
		/// The new() constraint requires each handler's message type to have a public parameterless
		/// constructor.
		/// </summary>
		void AddCommandHandler<T>(string commandName, Action<T> handler, int sort = 0) where T : RemoteMessage, new();
	}
}
