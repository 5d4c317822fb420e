// The stand-in game server: the shop's commands, over the player's money and mailbox and the game's store lots.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>
	/// Answers the maintenance check (never in maintenance), a lot bought for in-game money (the price
	/// taken if the player has it, the lot's artikul put in the mailbox; the reply's money_update and
	/// mail_storage_item_update say so, and a reply without them bought nothing), the taking of mailbox
	/// items into the inventory's slots (slot_update), and a store purchase, which is never paid. The lots are the game's store_lots table,
	/// shipped beside the server.
	/// </summary>
	public static class Shop
	{
		private static readonly Lazy<Dictionary<int, JsonObject>> lots_ = new Lazy<Dictionary<int, JsonObject>>(() =>
			Mobs.Table("store_lots").ToDictionary(lot => (int) lot["id"]));

		public static bool Handles(string cmd)
		{
			return cmd == "maintenance" || cmd == "buy_lot" || cmd == "mail_storage_take_items" || cmd == "buy_inapp";
		}

		/// <summary>
		/// The answer to one of the commands Handles names; the player is locked by the caller.
		/// </summary>
		public static JsonObject Answer(Player player, JsonObject request, TextWriter log)
		{
			switch ((string) request["cmd"])
			{
				case "maintenance":
					return new JsonObject { ["maintenance"] = 0 };
				case "buy_lot":
					return BuyLot(player, (int?) request["lot_id"] ?? 0, (int?) request["lot_count"] ?? 1, log);
				case "mail_storage_take_items":
					return TakeMail(player, request["item_ids"]?.AsArray().Select(id => (int) id).ToList() ?? new List<int>());
				default:
					log.WriteLine("player {0}: store purchase not paid", player.Id);
					return new JsonObject();
			}
		}

		private static JsonObject BuyLot(Player player, int lotId, int count, TextWriter log)
		{
			JsonObject lot;
			if (!lots_.Value.TryGetValue(lotId, out lot) || (int?) lot["inapp"] > 0 || count < 1)
			{
				log.WriteLine("player {0}: no lot {1} for in-game money", player.Id, lotId);
				return new JsonObject();
			}
			var moneyType = (int?) lot["price_type"] ?? 0;
			var money = player.Node["money"].AsArray().Select(item => item.AsObject()).FirstOrDefault(item => (int) item["money_type"] == moneyType);
			var cost = ((int?) lot["price"] ?? 0) * count;
			if (money == null || (int) money["money"] < cost)
			{
				log.WriteLine("player {0}: not enough money for lot {1}", player.Id, lotId);
				return new JsonObject();
			}
			money["money"] = (int) money["money"] - cost;
			var answer = new JsonObject { ["money_update"] = new JsonArray(money.DeepClone()) };
			var artikul = (int?) lot["artikul_id"] ?? 0;
			if (artikul > 0)
			{
				var mail = player.Node["mail_storage_item"].AsArray();
				var item = new JsonObject
				{
					["item_id"] = mail.Select(m => (int) m["item_id"]).DefaultIfEmpty(0).Max() + 1,
					["object_id"] = artikul,
					["value"] = ((int?) lot["count"] ?? 1) * count,
					["ctime"] = (int) DateTimeOffset.UtcNow.ToUnixTimeSeconds()
				};
				mail.Add(item);
				answer["mail_storage_item_update"] = new JsonArray(item.DeepClone());
			}
			return answer;
		}

		/// <summary>
		/// Each item goes on a pocket or backpack slot of its artikul, or else an empty one; an item
		/// with no such slot stays in the mailbox.
		/// </summary>
		private static JsonObject TakeMail(Player player, List<int> itemIds)
		{
			var mail = player.Node["mail_storage_item"].AsArray();
			var slots = player.Node["slot"].AsArray().Select(slot => slot.AsObject())
				.Where(slot => (string) slot["slot_type"] == "p" || (string) slot["slot_type"] == "b").ToList();
			var taken = new JsonArray();
			var changed = new JsonArray();
			foreach (var item in mail.Where(item => itemIds.Contains((int) item["item_id"])).ToList())
			{
				var slot = slots.FirstOrDefault(s => (int) s["artikul_id"] == (int) item["object_id"])
					?? slots.FirstOrDefault(s => (int) s["artikul_id"] == 0);
				if (slot == null)
				{
					continue;
				}
				slot["artikul_id"] = (int) item["object_id"];
				slot["count"] = (int) slot["count"] + (int) item["value"];
				mail.Remove(item);
				taken.Add((int) item["item_id"]);
				changed.Add(slot.DeepClone());
			}
			return new JsonObject { ["item_ids"] = taken, ["slot_update"] = changed };
		}
	}
}
