using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Online
{
	/// <summary>
	/// The socket transport: one TCP connection, each message framed by its length in four big-endian
	/// bytes. A reader thread connects, raises MessageRecieved for each frame and Disconnected with the
	/// reason when the connection ends, unless Dispose ended it; the events come on that thread.
	/// </summary>
	public class TcpIpNetwork : INetwork
	{
		/// <summary>
		/// A longer frame is refused as a package size error and ends the connection.
		/// </summary>
		private const int MaxFrame = 16 * 1024 * 1024;

		private readonly object sendLock_ = new object();
		private TcpClient client_;
		private volatile bool disposed_;

		public event Action Connected;
		public event Action<byte[]> MessageRecieved;
		public event Action<string> Disconnected;
		public event Action Connecting;

		public bool AllowSending { get; set; }
		public byte[] Secret { get; set; }

		public void Connect(MessengerSettings settings)
		{
			Connecting.SafeInvoke();
			new Thread(() => Run(settings)) { IsBackground = true, Name = "TcpIpNetwork" }.Start();
		}

		public bool Send(MessageArgs args)
		{
			var header = new byte[4];
			BinaryPrimitives.WriteInt32BigEndian(header, args.bytes.Length);
			try
			{
				lock (sendLock_)
				{
					var stream = client_.GetStream();
					stream.Write(header, 0, header.Length);
					stream.Write(args.bytes, 0, args.bytes.Length);
				}
				return true;
			}
			catch (Exception e) when (e is IOException || e is SocketException || e is InvalidOperationException || e is ObjectDisposedException)
			{
				return false;
			}
		}

		public void Dispose()
		{
			disposed_ = true;
			AllowSending = false;
			client_?.Close();
		}

		private void Run(MessengerSettings settings)
		{
			string reason;
			try
			{
				client_ = new TcpClient { NoDelay = true };
				client_.Connect(settings.host, settings.port);
				if (disposed_)
				{
					client_.Close();
					return;
				}
				var stream = client_.GetStream();
				AllowSending = true;
				Connected?.Invoke();
				var header = new byte[4];
				while (true)
				{
					stream.ReadExactly(header);
					var length = BinaryPrimitives.ReadInt32BigEndian(header);
					if (length <= 0 || length > MaxFrame)
					{
						reason = "Package size error: " + length;
						client_.Close();
						break;
					}
					var body = new byte[length];
					stream.ReadExactly(body);
					MessageRecieved?.Invoke(body);
				}
			}
			catch (EndOfStreamException)
			{
				reason = "Connection closed by the server";
			}
			catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
			{
				reason = e.Message;
			}
			AllowSending = false;
			if (!disposed_)
			{
				Disconnected?.Invoke(reason);
			}
		}
	}
}
