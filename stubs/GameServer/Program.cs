// The stand-in game server: the console program. Arguments: [tcpPort] [httpPort].
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// Starts the server on 127.0.0.1 (by default on the ports the game's settings ship) and logs
	/// what it receives. Lines on standard input: "push CMD {json}" sends a push to every TCP player,
	/// "quit" stops. Without standard input it runs until it is stopped.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			var server = new Server(args.Length > 0 ? int.Parse(args[0]) : 7700, args.Length > 1 ? int.Parse(args[1]) : 7701)
			{
				Log = Console.Out
			};
			server.Start();
			Console.WriteLine("Game server stand-in on 127.0.0.1: TCP {0}, HTTP {1}", server.TcpPort, server.HttpPort);

			string line;
			while ((line = Console.ReadLine()) != null)
			{
				var parts = line.Trim().Split(' ', 3);
				if (parts[0] == "quit")
				{
					server.Dispose();
					return;
				}
				try
				{
					if (parts[0] == "push" && parts.Length > 1)
					{
						server.Push(parts[1], parts.Length > 2 ? JsonNode.Parse(parts[2]).AsObject() : new JsonObject());
					}
				}
				catch (Exception e) when (e is JsonException || e is InvalidOperationException)
				{
					Console.WriteLine("Not a JSON object: " + e.Message);
				}
			}
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
