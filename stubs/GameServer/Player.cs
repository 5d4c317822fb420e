// The stand-in game server: one player's state, kept in memory while the server runs.
using System;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>
	/// A player: the node the sync answers with (the keys the client's SyncModels read), and where the
	/// "ready" push puts the player. A new player starts from the same values.
	/// </summary>
	public class Player
	{
		public Player(int id)
		{
			Id = id;
		}

		public int Id { get; }

		public JsonObject Node { get; } = JsonNode.Parse("""
			{
				"money": [ { "money_type": 1, "money": 1000 }, { "money_type": 2, "money": 25 } ],
				"common": { "user_flags": 0 },
				"exp_level": { "level": 3, "exp_acc": 250, "exp": 40 },
				"weapons": [ { "item_id": 101, "ammo": 30 }, { "item_id": 102, "ammo": 8 } ],
				"requirements": [],
				"unlocked_artikuls": [],
				"ads_limit": { "ctime": 0, "view_cnt": 0 },
				"priv_drop": [],
				"priv_drop_loot": [],
				"priv_loot": [],
				"fb_gift_counters": { "limit_time": 0, "limit_count": 5, "bonus_count": 0 },
				"fb_received_gifts": [],
				"linked_accounts": []
			}
			""").AsObject();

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
