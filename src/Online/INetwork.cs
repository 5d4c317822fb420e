/*
 * Low-level connection that connects with settings, sends message args and reports the connection
 * lifecycle. Received data arrives as raw bytes, and a disconnect comes with a reason string. It
 * also holds a byte secret and a flag that allows sending.
 */
namespace Online
{
	using System;

	public interface INetwork : IDisposable
	{
		event Action Connected;
		event Action<byte[]> MessageRecieved;
		event Action<string> Disconnected;
		event Action Connecting;

		bool AllowSending { get; set; }
		byte[] Secret { get; set; }

		void Connect(MessengerSettings settings);
		bool Send(MessageArgs args);
	}
}
