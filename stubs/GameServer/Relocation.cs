// The stand-in game server: trips between maps (move, arrival at the sync), fuel bought for money, and spawn points opened at approach.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>
	/// A move puts the player between maps (location map 0) on the way to a spawn point: at once where
	/// the map it leaves or the one it goes to moves instantly (the trip is then done), else for the
	/// distance at the car's or the walker's speed of the settings, the car's fuel (money type 4, a
	/// constant plus a rate per distance, rounded up) taken first; the reply says where the player is
	/// (an instant trip, done, as the location_update the client applies at once), and the first sync
	/// from a second before the arrival time puts it on the spawn point's map. Fuel costs one money of type 1 a unit. Only a spawn point that unlocks at approach opens.
	/// The tables are the game's, shipped beside the server.
	/// </summary>
	public static class Relocation
	{
		private const int FuelType = 4;

		private static readonly Lazy<JsonObject> settings_ = new Lazy<JsonObject>(() => Mobs.Read("settings").AsObject());
		private static readonly Lazy<Dictionary<int, JsonObject>> maps_ = new Lazy<Dictionary<int, JsonObject>>(() => Table("maps"));
		private static readonly Lazy<Dictionary<int, JsonObject>> spawnPoints_ = new Lazy<Dictionary<int, JsonObject>>(() => Table("map_spawn_points"));

		public static bool Handles(string cmd)
		{
			return cmd == "move" || cmd == "buy_fuel" || cmd == "open_spawn_point";
		}

		/// <summary>
		/// The answer to one of the commands Handles names; the player is locked by the caller.
		/// </summary>
		public static JsonObject Answer(Player player, JsonObject request, TextWriter log)
		{
			switch ((string) request["cmd"])
			{
				case "move":
					return Move(player, request, log);
				case "buy_fuel":
					var amount = (int?) request["amount"] ?? 0;
					if (amount < 1 || !Pay(player, 1, amount))
					{
						log.WriteLine("player {0}: not enough money for {1} fuel", player.Id, amount);
						return new JsonObject();
					}
					var fuel = Money(player, FuelType);
					fuel["money"] = (int) fuel["money"] + amount;
					return new JsonObject { ["money_update"] = new JsonArray(Money(player, 1).DeepClone(), fuel.DeepClone()) };
				default:
					JsonObject point;
					if (!spawnPoints_.Value.TryGetValue((int?) request["spawn_point_id"] ?? 0, out point) || (int?) point["unlock_at_approach"] != 1)
					{
						return new JsonObject();
					}
					var opened = new JsonObject { ["id"] = (int) point["id"], ["map_id"] = (int) point["map_id"] };
					player.Node["map_spawn_point"] ??= new JsonArray();
					player.Node["map_spawn_point"].AsArray().Add(opened.DeepClone());
					return new JsonObject { ["map_spawn_point_update"] = new JsonArray(opened) };
			}
		}

		/// <summary>
		/// At the sync: a trip whose time is up ends on its spawn point (from a second before, as the
		/// client's clock may be up to a second ahead of this whole-second one); one under way has
		/// covered its time so far at its speed.
		/// </summary>
		public static void Arrive(Player player)
		{
			var trip = player.Node["trip"];
			if (trip != null && Now() + 1 >= (int) trip["arrival"])
			{
				player.Node["location"] = new JsonObject { ["map_id"] = (int) trip["map_id"], ["to_spawn_point_id"] = (int) trip["to_spawn_point_id"] };
				player.Node.Remove("trip");
			}
			else if (trip != null)
			{
				player.Node["location"]["distance_traveled"] = (Now() - (int) trip["departure"]) * (double) trip["speed"];
			}
		}

		private static JsonObject Move(Player player, JsonObject request, TextWriter log)
		{
			JsonObject point;
			var mapId = (int?) request["map_id"] ?? 0;
			if (!spawnPoints_.Value.TryGetValue((int?) request["spawn_point_id"] ?? 0, out point) || (int) point["map_id"] != mapId || player.Node["trip"] != null)
			{
				log.WriteLine("player {0}: no move to map {1}", player.Id, mapId);
				return new JsonObject();
			}
			var distance = (double?) request["distance"] ?? 0;
			var byCar = (int?) request["by_car"] == 1;
			var instant = Instant((int) player.Node["location"]["map_id"]) || Instant(mapId);
			var answer = new JsonObject();
			if (byCar && !instant)
			{
				var fuel = (int) Math.Ceiling(Setting("carFuelConsumptionConst") + distance * Setting("carFuelConsumption"));
				if (!Pay(player, FuelType, fuel))
				{
					log.WriteLine("player {0}: not enough fuel for {1}", player.Id, distance);
					return answer;
				}
				answer["money_update"] = new JsonArray(Money(player, FuelType).DeepClone());
			}
			var speed = Setting(byCar ? "carSpeed" : "onFootSpeed");
			var seconds = instant ? 0 : (int) Math.Ceiling(distance / speed);
			var location = new JsonObject
			{
				["map_id"] = 0,
				["to_spawn_point_id"] = (int) point["id"],
				["from_x"] = (double?) request["from_x"] ?? 0,
				["from_y"] = (double?) request["from_y"] ?? 0,
				["by_car"] = byCar ? 1 : 0,
				["distance_traveled"] = instant ? distance : 0
			};
			player.Node["location"] = location;
			player.Node["trip"] = new JsonObject { ["map_id"] = mapId, ["to_spawn_point_id"] = (int) point["id"], ["arrival"] = Now() + seconds, ["departure"] = Now(), ["speed"] = speed };
			answer[instant ? "location_update" : "location"] = location.DeepClone();
			return answer;
		}

		private static bool Instant(int mapId)
		{
			JsonObject map;
			return maps_.Value.TryGetValue(mapId, out map) && (int?) map["instant_move"] == 1;
		}

		/// <summary>
		/// Takes the amount of the player's money of the type, where it has it.
		/// </summary>
		private static bool Pay(Player player, int type, int amount)
		{
			var money = Money(player, type);
			if ((int) money["money"] < amount)
			{
				return false;
			}
			money["money"] = (int) money["money"] - amount;
			return true;
		}

		internal static JsonObject Money(Player player, int type)
		{
			var all = player.Node["money"].AsArray();
			var money = all.Select(item => item.AsObject()).FirstOrDefault(item => (int) item["money_type"] == type);
			if (money == null)
			{
				money = new JsonObject { ["money_type"] = type, ["money"] = 0 };
				all.Add(money);
			}
			return money;
		}

		private static double Setting(string key)
		{
			return (double) settings_.Value[key];
		}

		private static int Now()
		{
			return (int) DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		private static Dictionary<int, JsonObject> Table(string name)
		{
			return Mobs.Table(name).ToDictionary(row => (int) row["id"]);
		}
	}
}
