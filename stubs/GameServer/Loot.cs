// The stand-in game server: the private loot of each player, from the game's bonus and map object tables shipped beside the server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>
	/// A player's private loot in its node (priv_drop, priv_drop_loot, priv_loot): a killed mob's
	/// drop (priv_drop_create) holds the artikuls of its kind's bonus, lying where it died; a map
	/// object with a drop bonus gets a drop of its bonus's artikuls when asked
	/// (priv_map_object_loot_create), good for its respawn time. A take moves the items to the
	/// player's backpack slots and answers them with the slots changed. The player is locked by the
	/// caller.
	/// </summary>
	public static class Loot
	{
		private static readonly Lazy<JsonObject[]> bonusItems_ = new Lazy<JsonObject[]>(() => Mobs.Table("bonus_items").ToArray());
		private static readonly Lazy<Dictionary<int, JsonObject>> mobs_ = new Lazy<Dictionary<int, JsonObject>>(() => Mobs.Table("mobs").ToDictionary(row => (int) row["id"]));
		private static readonly Lazy<Dictionary<int, JsonObject>> mapObjects_ = new Lazy<Dictionary<int, JsonObject>>(() => Mobs.Table("map_objects").ToDictionary(row => (int) row["id"]));
		private static int lastId_;

		public static bool Handles(string cmd)
		{
			return cmd == "priv_loot_take" || cmd == "priv_map_object_loot_create" || cmd == "priv_map_object_loot_take";
		}

		/// <summary>
		/// The priv_drop_create push for the mob the player killed (its state before the kill).
		/// </summary>
		public static JsonObject Drop(Player player, JsonObject mob)
		{
			var position = mob["position"];
			var lootList = Items((int?) mobs_.Value[(int) mob["mob_id"]]["bonus_id"] ?? 0, item =>
			{
				item["x"] = (int) Math.Floor((double) position["x"]);
				item["y"] = (int) Math.Floor((double) position["y"]);
				item["z"] = (int) Math.Floor((double) position["z"]);
			});
			foreach (var item in lootList)
			{
				player.Node["priv_loot"].AsArray().Add(item.DeepClone());
			}
			return new JsonObject { ["loot_list"] = lootList, ["map_mob_behavior_id"] = mob["behavior_id"]?.DeepClone() };
		}

		public static JsonObject Answer(Player player, JsonObject request)
		{
			switch ((string) request["cmd"])
			{
				case "priv_map_object_loot_create":
					return Create(player, (int) request["map_object_id"]);
				case "priv_loot_take":
					return Take(player, "priv_loot", request);
				default:
					return Take(player, "priv_drop_loot", request);
			}
		}

		/// <summary>
		/// The live drop of the map object, or a new one; none for an object with no drop bonus.
		/// </summary>
		private static JsonObject Create(Player player, int mapObjectId)
		{
			JsonObject mapObject;
			int bonusId = mapObjects_.Value.TryGetValue(mapObjectId, out mapObject) ? (int?) mapObject["drop_bonus_id"] ?? 0 : 0;
			if (bonusId <= 0)
			{
				return new JsonObject();
			}
			double now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			var drop = player.Node["priv_drop"].AsArray().FirstOrDefault(one => (int) one["map_object_id"] == mapObjectId && (double) one["dtime"] >= now);
			if (drop == null)
			{
				drop = new JsonObject { ["id"] = NextId(), ["dtime"] = now + ((int?) mapObject["respawn_time"] ?? 0), ["map_object_id"] = mapObjectId };
				player.Node["priv_drop"].AsArray().Add(drop);
				var dropId = (int) drop["id"];
				foreach (var item in Items(bonusId, one => one["drop_id"] = dropId))
				{
					player.Node["priv_drop_loot"].AsArray().Add(item.DeepClone());
				}
			}
			var loot = player.Node["priv_drop_loot"].AsArray().Where(item => (int) item["drop_id"] == (int) drop["id"]);
			return new JsonObject { ["drop"] = drop.DeepClone(), ["loot_list"] = new JsonArray(loot.Select(item => item.DeepClone()).ToArray()) };
		}

		/// <summary>
		/// Takes the items of loot_ids out of the list into the backpack: the items taken (loot_list)
		/// and the slots they went to (slot_update).
		/// </summary>
		private static JsonObject Take(Player player, string list, JsonObject request)
		{
			var ids = request["loot_ids"]?.AsArray().Select(id => (int) id).ToHashSet() ?? new HashSet<int>();
			var items = player.Node[list].AsArray();
			var taken = items.Where(item => ids.Contains((int) item["id"])).ToList();
			var slots = new JsonArray();
			foreach (var item in taken)
			{
				items.Remove(item);
				slots.Add(PutInBackpack(player, (int) item["artikul_id"], (int) item["count"]).DeepClone());
			}
			return new JsonObject { ["loot_list"] = new JsonArray(taken.ToArray()), ["slot_update"] = slots };
		}

		/// <summary>
		/// The backpack slot the artikul went to: one holding it, else the first empty one, else a new one.
		/// </summary>
		private static JsonNode PutInBackpack(Player player, int artikulId, int count)
		{
			var backpack = player.Node["slot"].AsArray().Where(slot => (string) slot["slot_type"] == "b").ToList();
			var slot = backpack.FirstOrDefault(one => (int) one["artikul_id"] == artikulId) ?? backpack.FirstOrDefault(one => (int) one["artikul_id"] == 0);
			if (slot == null)
			{
				slot = new JsonObject { ["slot_type"] = "b", ["slot_num"] = backpack.Count + 1, ["artikul_id"] = 0, ["count"] = 0 };
				player.Node["slot"].AsArray().Add(slot);
			}
			slot["artikul_id"] = artikulId;
			slot["count"] = (int) slot["count"] + count;
			return slot;
		}

		/// <summary>
		/// A new loot item for each artikul of the bonus, with its count.
		/// </summary>
		private static JsonArray Items(int bonusId, Action<JsonObject> place)
		{
			var items = new JsonArray();
			foreach (var row in bonusItems_.Value.Where(row => (int) row["bonus_id"] == bonusId && (string) row["type"] == "ARTIKUL"))
			{
				var item = new JsonObject { ["id"] = NextId(), ["artikul_id"] = row["object_id"].DeepClone(), ["count"] = row["count"].DeepClone(), ["wear"] = 0 };
				place(item);
				items.Add(item);
			}
			return items;
		}

		private static int NextId()
		{
			return System.Threading.Interlocked.Increment(ref lastId_);
		}
	}
}
