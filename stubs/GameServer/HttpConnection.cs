// The stand-in game server: one HTTP connection, its POSTs answered one after the other.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace GameServer
{
	/// <summary>
	/// Each request's body is one command and the response's body its answer. The "player" cookie
	/// names the player; a request without it gets a new player and the cookie. A request without a
	/// body that is AMF3 gets 400.
	/// </summary>
	public sealed class HttpConnection
	{
		private readonly TcpClient client_;
		private readonly Server server_;
		private readonly Stream stream_;

		public HttpConnection(TcpClient client, Server server)
		{
			client_ = client;
			server_ = server;
			stream_ = client.GetStream();
		}

		public void Serve()
		{
			try
			{
				Dictionary<string, string> headers;
				while ((headers = ReadHead()) != null)
				{
					string value;
					var body = new byte[headers.TryGetValue("content-length", out value) ? int.Parse(value) : 0];
					stream_.ReadExactly(body);
					Respond(headers, body);
				}
			}
			catch (Exception e) when (e is IOException || e is FormatException || e is ObjectDisposedException)
			{
			}
			client_.Close();
		}

		private void Respond(Dictionary<string, string> headers, byte[] body)
		{
			string cookie;
			var id = 0;
			if (headers.TryGetValue("cookie", out cookie) && cookie.StartsWith("player="))
			{
				int.TryParse(cookie.Substring("player=".Length), out id);
			}
			var player = server_.HttpPlayer(id);
			byte[] answer;
			string status = "200 OK";
			try
			{
				answer = AmfJson.Write(server_.Answer(player, AmfJson.Read(body)));
			}
			catch (FormatException)
			{
				answer = new byte[0];
				status = "400 Bad Request";
			}
			var head = "HTTP/1.1 " + status + "\r\nContent-Type: application/x-amf\r\nContent-Length: " + answer.Length + "\r\n"
				+ (player.Id == id ? "" : "Set-Cookie: player=" + player.Id + "\r\n") + "\r\n";
			stream_.Write(Encoding.ASCII.GetBytes(head));
			stream_.Write(answer);
		}

		/// <summary>
		/// The request line and headers (names in lower case), or null where the connection ended.
		/// </summary>
		private Dictionary<string, string> ReadHead()
		{
			var head = new StringBuilder();
			int b;
			while (!head.ToString().EndsWith("\r\n\r\n"))
			{
				if ((b = stream_.ReadByte()) < 0)
				{
					return null;
				}
				head.Append((char) b);
			}
			var headers = new Dictionary<string, string>();
			foreach (var line in head.ToString().Split("\r\n"))
			{
				var colon = line.IndexOf(':');
				if (colon > 0)
				{
					headers[line.Substring(0, colon).Trim().ToLowerInvariant()] = line.Substring(colon + 1).Trim();
				}
			}
			return headers;
		}
	}
}
