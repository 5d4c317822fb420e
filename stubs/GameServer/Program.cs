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
	/// "match MAP MODE SECONDS CRITICAL" sets the PvP match the players who connect after join,
	/// "kill PERS_ID" scores a kill for the player, "level PERS_ID N" sets a player's level (its next sync
	/// gives it), "finish" ends the match, "quit" stops. Without standard input it runs until it is stopped.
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
					else if (parts[0] == "match" && parts.Length > 2)
					{
						var numbers = (parts[1] + " " + parts[2]).Split(' ');
						server.Match = new Match(int.Parse(numbers[0]), int.Parse(numbers[1]), int.Parse(numbers[2]), int.Parse(numbers[3]));
					}
					else if (parts[0] == "kill" && parts.Length > 1)
					{
						server.Match?.Kill(parts[1]);
					}
					else if (parts[0] == "level" && parts.Length > 2)
					{
						server.SetLevel(parts[1], int.Parse(parts[2]));
					}
					else if (parts[0] == "finish")
					{
						server.Match?.Finish();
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
