// The stand-in game server: one player's TCP connection, with messages framed by their length.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Sockets;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>
	/// Reads and writes length-prefixed AMF3 messages; sends may come from any thread.
	/// </summary>
	public sealed class TcpConnection
	{
		private readonly TcpClient client_;
		private readonly NetworkStream stream_;

		public TcpConnection(TcpClient client, Player player)
		{
			client_ = client;
			stream_ = client.GetStream();
			Player = player;
		}

		public Player Player { get; }

		/// <summary>
		/// The next message, or null once the connection is closed or sends what is not AMF3.
		/// </summary>
		public JsonObject Receive()
		{
			try
			{
				var header = new byte[4];
				stream_.ReadExactly(header);
				var body = new byte[BinaryPrimitives.ReadInt32BigEndian(header)];
				stream_.ReadExactly(body);
				return AmfJson.Read(body);
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is FormatException || e is OverflowException)
			{
				return null;
			}
		}

		public void Send(JsonObject message)
		{
			var body = AmfJson.Write(message);
			var frame = new byte[4 + body.Length];
			BinaryPrimitives.WriteInt32BigEndian(frame, body.Length);
			body.CopyTo(frame, 4);
			try
			{
				lock (stream_)
				{
					stream_.Write(frame, 0, frame.Length);
				}
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException)
			{
			}
		}

		public void Close()
		{
			client_.Close();
		}
	}
}
