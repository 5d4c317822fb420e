// The stand-in game server: a PvP match (game mode 7 deathmatch, 8 team deathmatch) on one map, with its clock, kills, ratings and result.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// Every TCP player that syncs joins (in mode 8 on side 1 or 2 by turns, else side 0) and gets
	/// "start_stage" (seconds left, critical seconds), again when it syncs back on the match's map; each
	/// join and kill, and such a sync back, pushes "player_rating_sync".
	/// The clock counts down each second; at 0, or on Finish, each player gets "fin_instance": its
	/// result (0 win, 1 lose, 2 draw, 3 top three of a deathmatch, 4 below), place, and a reward for a
	/// win or a deathmatch's first place (100 crystals, money type 2, credited with the result, and 50 experience).
	/// </summary>
	public sealed class Match
	{
		private readonly List<Rating> ratings_ = new List<Rating>();
		private Server server_;
		private Timer timer_;

		public Match(int mapId, int mode, int seconds, int criticalSeconds)
		{
			MapId = mapId;
			Mode = mode;
			SecondsLeft = seconds;
			CriticalSeconds = criticalSeconds;
		}

		public int MapId { get; }
		public int Mode { get; }
		public int SecondsLeft { get; private set; }
		public int CriticalSeconds { get; }
		public bool Finished { get; private set; }

		internal void Join(Server server, Player player)
		{
			lock (ratings_)
			{
				server_ = server;
				var persId = (string) player.Node["pers_id"];
				if (!ratings_.Any(r => r.PersId == persId))
					ratings_.Add(new Rating { PersId = persId, Player = player, Side = Mode == 8 ? ratings_.Count % 2 + 1 : 0 });
				else if ((int) player.Node["location"]["map_id"] != MapId)
					return;
				timer_ ??= new Timer(_ => Second(), null, 1000, 1000);
			}
			server.Push("start_stage", new JsonObject { ["seconds_left"] = SecondsLeft, ["critical_seconds"] = CriticalSeconds });
			PushRatings();
		}

		/// <summary>
		/// The killer scores a point and a kill.
		/// </summary>
		public void Kill(string killerPersId)
		{
			lock (ratings_)
			{
				var killer = ratings_.First(r => r.PersId == killerPersId);
				killer.Points++;
				killer.Kills++;
			}
			PushRatings();
		}

		/// <summary>
		/// Each player's result; a reward is credited to the player (its experience too), and its money
		/// follows the result as a "money_update" push.
		/// </summary>
		public void Finish()
		{
			var results = new Dictionary<Player, JsonObject>();
			var updates = new Dictionary<Player, JsonObject>();
			lock (ratings_)
			{
				if (Finished)
					return;
				Finished = true;
				timer_?.Dispose();
				foreach (var rating in ratings_)
					results[rating.Player] = Result(rating.Player);
			}
			foreach (var (player, result) in results)
			{
				var reward = result["reward"];
				if (reward == null)
					continue;
				lock (player)
				{
					var money = Relocation.Money(player, (int) reward["money_type"]);
					money["money"] = (int) money["money"] + (int) reward["money"];
					updates[player] = new JsonObject { ["money_update"] = new JsonArray(money.DeepClone()) };
					var expLevel = player.Node["exp_level"];
					expLevel["exp"] = (int) expLevel["exp"] + (int) reward["exp"];
					expLevel["exp_acc"] = (int) expLevel["exp_acc"] + (int) reward["exp"];
				}
			}
			server_.Push("fin_instance", player => results.GetValueOrDefault(player));
			server_.Push("money_update", player => updates.GetValueOrDefault(player));
		}

		private void Second()
		{
			lock (ratings_)
			{
				if (Finished || --SecondsLeft > 0)
					return;
			}
			Finish();
		}

		private void PushRatings()
		{
			var message = new JsonObject { ["players"] = new JsonArray(), ["teams"] = new JsonArray() };
			lock (ratings_)
			{
				foreach (var r in ratings_)
					message["players"].AsArray().Add(new JsonObject { ["pers_id"] = r.PersId, ["points"] = r.Points, ["kills"] = r.Kills, ["side"] = r.Side });
				foreach (var side in ratings_.Select(r => r.Side).Distinct().Where(s => s > 0))
					message["teams"].AsArray().Add(new JsonObject { ["side"] = side, ["kills"] = ratings_.Where(r => r.Side == side).Sum(r => r.Kills) });
			}
			server_.Push("player_rating_sync", message);
		}

		private JsonObject Result(Player player)
		{
			lock (ratings_)
			{
				var persId = (string) player.Node["pers_id"];
				var sorted = ratings_.OrderByDescending(r => r.Points).ToList();
				var me = sorted.FirstOrDefault(r => r.PersId == persId);
				if (me == null)
					return null;
				var place = sorted.IndexOf(me) + 1;
				int result;
				if (Mode == 8)
				{
					var mine = ratings_.Where(r => r.Side == me.Side).Sum(r => r.Kills);
					var theirs = ratings_.Where(r => r.Side != me.Side).Sum(r => r.Kills);
					result = mine > theirs ? 0 : mine < theirs ? 1 : 2;
				}
				else
				{
					result = place <= 3 ? 3 : 4;
				}
				var message = new JsonObject { ["result"] = result, ["place"] = place };
				if (result == 0 || Mode != 8 && place == 1)
					message["reward"] = new JsonObject { ["money"] = 100, ["money_type"] = 2, ["exp"] = 50 };
				return message;
			}
		}

		private sealed class Rating
		{
			public string PersId;
			public Player Player;
			public int Side;
			public int Points;
			public int Kills;
		}
	}
}
