// The stand-in game server: listens on 127.0.0.1 for TCP and HTTP, answers every command and sends the pushes that follow.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// A message is one AMF3 object. On TCP each is framed by its length in four big-endian bytes and a
	/// connection is one player; on HTTP each is the body of a POST, answered in the response, and the
	/// player is the one the cookie the server sets names. A command's answer carries its "seq"; a push
	/// carries "cmd" alone. Port 0 takes a free port.
	/// </summary>
	public sealed class Server : IDisposable
	{
		private readonly TcpListener tcp_;
		private readonly TcpListener http_;
		private readonly List<TcpConnection> connections_ = new List<TcpConnection>();
		private readonly Dictionary<int, Player> httpPlayers_ = new Dictionary<int, Player>();
		private readonly Combat combat_ = new Combat();
		private readonly Mobs mobs_ = new Mobs();
		private int lastPlayerId_;

		public Server(int tcpPort, int httpPort)
		{
			tcp_ = new TcpListener(IPAddress.Loopback, tcpPort);
			http_ = new TcpListener(IPAddress.Loopback, httpPort);
			combat_.Mob = mobs_.Get;
		}

		/// <summary>
		/// Where the server says what it receives and sends.
		/// </summary>
		public TextWriter Log { get; set; } = TextWriter.Null;

		public int TcpPort
		{
			get { return ((IPEndPoint) tcp_.LocalEndpoint).Port; }
		}

		public int HttpPort
		{
			get { return ((IPEndPoint) http_.LocalEndpoint).Port; }
		}

		public void Start()
		{
			tcp_.Start();
			http_.Start();
			Accept(tcp_, ServeTcp);
			Accept(http_, client => new HttpConnection(client, this).Serve());
		}

		/// <summary>
		/// Sends the push to every player connected over TCP.
		/// </summary>
		public void Push(string cmd, JsonObject data)
		{
			combat_.Pushed(cmd, data);
			lock (connections_)
			{
				foreach (var connection in connections_)
				{
					connection.Send(Message(cmd, data));
				}
			}
		}

		/// <summary>
		/// Sends each player connected over TCP the push the function makes for it (none for null).
		/// </summary>
		public void Push(string cmd, Func<Player, JsonObject> data)
		{
			lock (connections_)
			{
				foreach (var connection in connections_)
				{
					var message = data(connection.Player);
					if (message != null)
					{
						connection.Send(Message(cmd, message));
					}
				}
			}
		}

		/// <summary>
		/// Sends the push to every player connected over TCP but the one given.
		/// </summary>
		private void PushToOthers(TcpConnection from, JsonObject message)
		{
			lock (connections_)
			{
				foreach (var connection in connections_)
				{
					if (connection != from)
					{
						connection.Send(message);
					}
				}
			}
		}

		/// <summary>
		/// On the first sync of a TCP player: "player_in" pushes between it and every player that
		/// entered before.
		/// </summary>
		private void Enter(TcpConnection connection)
		{
			lock (connections_)
			{
				if (connection.Player.Entered)
				{
					return;
				}
				connection.Player.Entered = true;
				foreach (var other in connections_)
				{
					if (other != connection && other.Player.Entered)
					{
						other.Send(Message("player_in", connection.Player.In()));
						connection.Send(Message("player_in", other.Player.In()));
					}
				}
			}
		}

		/// <summary>
		/// A player that entered and went: "player_exit" to the players still in.
		/// </summary>
		private void Exit(TcpConnection connection)
		{
			lock (connections_)
			{
				if (!connection.Player.Entered)
				{
					return;
				}
				foreach (var other in connections_)
				{
					if (other.Player.Entered)
					{
						other.Send(Message("player_exit", new JsonObject { ["pers_id"] = connection.Player.Node["pers_id"]?.DeepClone() }));
					}
				}
			}
		}

		public void Dispose()
		{
			tcp_.Stop();
			http_.Stop();
			lock (connections_)
			{
				foreach (var connection in connections_)
				{
					connection.Close();
				}
				connections_.Clear();
			}
		}

		/// <summary>
		/// The PvP match every TCP player joins at its sync, on the match's map; null for none.
		/// </summary>
		public Match Match { get; set; }

		internal Player NewPlayer()
		{
			var player = new Player(Interlocked.Increment(ref lastPlayerId_));
			if (Match != null)
			{
				player.Node["location"] = new JsonObject { ["map_id"] = Match.MapId, ["to_spawn_point_id"] = 0 };
			}
			return player;
		}

		/// <summary>
		/// The player of an HTTP cookie's id, or a new one.
		/// </summary>
		internal Player HttpPlayer(int id)
		{
			lock (httpPlayers_)
			{
				Player player;
				if (!httpPlayers_.TryGetValue(id, out player))
				{
					player = NewPlayer();
					httpPlayers_[player.Id] = player;
				}
				return player;
			}
		}

		/// <summary>
		/// The answer to a command, with its seq: the sync gets the player's node, the ammo commands the
		/// player's weapons (a shot's taken from the clip), the shop's and the fight's commands what Shop
		/// and Combat answer, any other command an empty answer (a player_state moves the player to the
		/// place it gives and selects the artikul it gives).
		/// </summary>
		internal JsonObject Answer(Player player, JsonObject request)
		{
			var cmd = (string) request["cmd"];
			Log.WriteLine("player {0}: {1}", player.Id, request.ToJsonString());
			JsonObject answer;
			lock (player)
			{
				switch (cmd)
				{
					case "sync":
						Relocation.Arrive(player);
						answer = new JsonObject { ["player"] = player.Node.DeepClone() };
						break;
					case string shop when Shop.Handles(shop):
						answer = Shop.Answer(player, request, Log);
						break;
					case string combat when Combat.Handles(combat):
						answer = combat_.Answer(player, request, ConnectedPlayers());
						answer["weapons"] = Combat.Shoot(player, 1);
						break;
					case string mobs when Mobs.Handles(mobs):
						answer = mobs_.Answer(player, request);
						break;
					case string relocation when Relocation.Handles(relocation):
						answer = Relocation.Answer(player, request, Log);
						break;
					case string loot when Loot.Handles(loot):
						answer = Loot.Answer(player, request);
						break;
					case string facebook when Facebook.Handles(facebook):
						answer = Facebook.Answer(player, request);
						break;
					case "player_state":
						foreach (var axis in request["p"]?.AsObject() ?? new JsonObject())
						{
							player.Node["position"][axis.Key] = axis.Value.DeepClone();
						}
						if (request["s"] != null)
						{
							player.Node["selected_artikul"] = request["s"].DeepClone();
						}
						answer = new JsonObject();
						break;
					case "priv_voxel_destroy":
						player.DestroyPrivVoxel(request);
						answer = new JsonObject();
						break;
					case "priv_sync_voxels":
						answer = new JsonObject { ["voxel_list"] = player.PrivVoxels.DeepClone() };
						break;
					case "miss":
						answer = new JsonObject { ["weapons"] = Combat.Shoot(player, (int?) request["shots"] ?? 1) };
						break;
					case "weapon_reload":
						Combat.Reload(player, request);
						answer = new JsonObject { ["weapons"] = player.Node["weapons"].DeepClone() };
						break;
					default:
						answer = new JsonObject();
						break;
				}
			}
			answer["seq"] = request["seq"]?.DeepClone();
			return answer;
		}

		/// <summary>
		/// Sets the level of the player connected over TCP with the pers_id; its next sync gives it.
		/// </summary>
		public void SetLevel(string persId, int level)
		{
			Player player;
			if (ConnectedPlayers().TryGetValue(persId, out player))
			{
				lock (player)
				{
					player.Node["exp_level"]["level"] = level;
				}
			}
		}

		/// <summary>
		/// The players connected over TCP, by their pers_id.
		/// </summary>
		private Dictionary<string, Player> ConnectedPlayers()
		{
			lock (connections_)
			{
				return connections_.ToDictionary(connection => (string) connection.Player.Node["pers_id"], connection => connection.Player);
			}
		}

		internal static JsonObject Message(string cmd, JsonObject data)
		{
			var message = (JsonObject) data.DeepClone();
			message["cmd"] = cmd;
			return message;
		}

		private void Accept(TcpListener listener, Action<TcpClient> serve)
		{
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						var client = listener.AcceptTcpClient();
						new Thread(() => serve(client)) { IsBackground = true }.Start();
					}
				}
				catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
				{
				}
			}) { IsBackground = true, Name = "GameServer accept" }.Start();
		}

		/// <summary>
		/// A TCP player: each command answered, the sync of a player on a map followed by the "ready" push and, the first
		/// time, "player_in" pushes (this player to the others in, each of them to this one), "mob_in" for
		/// each mob, a "players_update" to all on a map after a mob_states, "mob_out" for a mob a hit killed (not an offline one; and the killer's "requirements_update" and "priv_drop_create"), a chat line
		/// ("player_message") and a hit's damage ("hit_list") pushed to the other players with the
		/// speaker's or attacker's pers_id, a "death" to every player for each target the hit killed (and the killer's "exp_item"),
		/// and "player_exit"
		/// to the others when it goes.
		/// </summary>
		private void ServeTcp(TcpClient client)
		{
			var connection = new TcpConnection(client, NewPlayer());
			lock (connections_)
			{
				connections_.Add(connection);
			}
			Log.WriteLine("player {0} connected", connection.Player.Id);
			JsonObject request;
			while ((request = connection.Receive()) != null)
			{
				var answer = Answer(connection.Player, request);
				connection.Send(answer);
				if ((string) request["cmd"] == "hit_multi")
				{
					PushToOthers(connection, Message("hit_list", new JsonObject { ["time"] = (double) DateTimeOffset.UtcNow.ToUnixTimeSeconds(), ["actor"] = connection.Player.Node["pers_id"]?.DeepClone(), ["damage_list"] = answer["damage_list"].DeepClone() }));
					foreach (var killed in answer["damage_list"].AsArray().Where(damage => (int) damage["health"] == 0))
					{
						Push("death", new JsonObject { ["pers_id"] = killed["target"].DeepClone(), ["reason"] = "killer", ["actor"] = connection.Player.Node["pers_id"]?.DeepClone() });
						JsonObject requirements, exp, drop = null;
						lock (connection.Player)
						{
							var mob = mobs_.Get((string) killed["target"]);
							requirements = mobs_.Kill(connection.Player, (string) killed["target"]);
							if (requirements != null)
							{
								drop = Loot.Drop(connection.Player, mob);
							}
							exp = Combat.AddKillExp(connection.Player);
						}
						connection.Send(Message("exp_item", exp));
						if (requirements != null)
						{
							if (!mobs_.Offline((string) killed["target"]))
							{
								Push("mob_out", new JsonObject { ["mob_pers_id"] = killed["target"].DeepClone() });
							}
							connection.Send(Message("requirements_update", requirements));
							connection.Send(Message("priv_drop_create", drop));
						}
					}
				}
				if ((string) request["cmd"] == "sync" && (int?) connection.Player.Node["location"]?["map_id"] > 0)
				{
					connection.Send(Message("ready", connection.Player.Ready()));
					Enter(connection);
					foreach (var mobIn in mobs_.Enter(connection.Player))
					{
						connection.Send(Message("mob_in", mobIn));
					}
					Match?.Join(this, connection.Player);
				}
				if ((string) request["cmd"] == "mob_states")
				{
					Push("players_update", player => (int?) player.Node["location"]?["map_id"] > 0 ? mobs_.Update() : null);
				}
				if ((string) request["cmd"] == "player_message")
				{
					PushToOthers(connection, Message("player_message", new JsonObject
					{
						["message"] = request["message"]?.DeepClone(),
						["pers_id"] = connection.Player.Node["pers_id"]?.DeepClone()
					}));
				}
			}
			lock (connections_)
			{
				connections_.Remove(connection);
			}
			connection.Close();
			Exit(connection);
			Log.WriteLine("player {0} gone", connection.Player.Id);
		}
	}
}
