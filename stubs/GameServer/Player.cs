// The stand-in game server: one player's state, kept in memory while the server runs.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>
	/// A player: the node the sync answers with (the keys the client's SyncModels read), and where the
	/// "ready" push puts the player. A new player starts from the same values, under its own pers_id,
	/// nickname and skin.
	/// </summary>
	public class Player
	{
		public Player(int id)
		{
			Id = id;
			Node["pers_id"] = "p" + id;
			Node["nickname"] = "Player" + id;
			// Skins 1 and 3 of skins.json: every second player to join a female one.
			Node["skin_id"] = id % 2 == 0 ? 3 : 1;
		}

		public int Id { get; }

		/// <summary>
		/// Whether its first sync has announced it to the other players.
		/// </summary>
		public bool Entered { get; set; }

		/// <summary>
		/// When the player last sent a gift to each user id (seconds).
		/// </summary>
		public Dictionary<int, int> GiftTimes { get; } = new Dictionary<int, int>();

		public JsonObject Node { get; } = JsonNode.Parse("""
			{
				"money": [ { "money_type": 1, "money": 1000 }, { "money_type": 2, "money": 25 }, { "money_type": 4, "money": 20 } ],
				"common": { "user_flags": 0 },
				"location": { "map_id": 1, "to_spawn_point_id": 1 },
				"exp_level": { "level": 3, "exp_acc": 250, "exp": 40 },
				"weapons": [ { "item_id": 101, "ammo": 30 }, { "item_id": 10, "ammo": 8 } ],
				"requirements": [ { "requirement_id": "KILL_MOB", "key1": 1, "value": 1 } ],
				"unlocked_artikuls": [ { "artikul_id": 31, "ctime": 0 } ],
				"ads_limit": { "ctime": 1700000000, "view_cnt": 2 },
				"mail_storage_item": [ { "item_id": 1, "object_id": 40, "value": 3, "ctime": 0 } ],
				"store_discount": [],
				"slot": [ { "slot_type": "p", "slot_num": 1, "artikul_id": 10, "count": 1 }, { "slot_type": "p", "slot_num": 2, "artikul_id": 0, "count": 0 }, { "slot_type": "b", "slot_num": 1, "artikul_id": 0, "count": 0 } ],
				"priv_drop": [],
				"priv_drop_loot": [],
				"priv_loot": [],
				"fb_gift_counters": { "limit_time": 0, "limit_count": 5, "bonus_count": 0 },
				"fb_received_gifts": [],
				"linked_accounts": [],
				"position": { "x": 64.0, "y": 33.0, "z": 64.0 },
				"health": 100,
				"armor": 0,
				"selected_artikul": 10
			}
			""").AsObject();

		/// <summary>
		/// The "player_in" push that tells the other players about this one, with its level.
		/// </summary>
		public JsonObject In()
		{
			var message = new JsonObject();
			foreach (var key in new[] { "pers_id", "nickname", "position", "health", "armor", "selected_artikul", "skin_id" })
			{
				message[key] = Node[key]?.DeepClone();
			}
			message["level"] = Node["exp_level"]["level"].DeepClone();
			return message;
		}

		/// <summary>
		/// The private voxels the player destroyed, one a key: voxelId, x, y, z and destroyTime.
		/// </summary>
		public JsonArray PrivVoxels { get; } = new JsonArray();

		/// <summary>
		/// Keeps the voxel of a priv_voxel_destroy with the time it came; a later one at its key
		/// replaces it.
		/// </summary>
		public void DestroyPrivVoxel(JsonObject request)
		{
			for (var i = PrivVoxels.Count - 1; i >= 0; i--)
			{
				var voxel = PrivVoxels[i];
				if ((int) voxel["x"] == (int) request["x"] && (int) voxel["y"] == (int) request["y"] && (int) voxel["z"] == (int) request["z"])
				{
					PrivVoxels.RemoveAt(i);
				}
			}
			PrivVoxels.Add(new JsonObject
			{
				["voxelId"] = (int) request["voxel_id"],
				["x"] = (int) request["x"],
				["y"] = (int) request["y"],
				["z"] = (int) request["z"],
				["destroyTime"] = (int) DateTimeOffset.UtcNow.ToUnixTimeSeconds()
			});
		}

		public JsonObject Ready()
		{
			return new JsonObject
			{
				["health"] = 100,
				["armor"] = 0,
				["position"] = new JsonObject { ["x"] = 0.0, ["y"] = 0.0, ["z"] = 0.0 },
				["rotation"] = new JsonObject { ["x"] = 0.0, ["y"] = 0.0, ["z"] = 0.0 },
				["started"] = (double) DateTimeOffset.UtcNow.ToUnixTimeSeconds()
			};
		}
	}
}
