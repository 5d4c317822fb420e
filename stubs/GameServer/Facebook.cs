// The stand-in game server: the Facebook friends' commands, over the player's gift counters and gifts and the game accounts linked with Facebook.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>
	/// Answers which of the Facebook ids asked about have game accounts (with the time of the player's
	/// last gift to each), counts a gift sent (the reply's fb_gift_counters), and takes the received
	/// gifts of one friend, or all of them, out of the player's fb_received_gifts. The game accounts
	/// linked with Facebook are the other players of this server's world.
	/// </summary>
	public static class Facebook
	{
		private static readonly JsonArray accounts_ = JsonNode.Parse("""
			[
				{ "user_id": 2002, "player_name": "Maria", "level": 7, "facebook_id": "100002" },
				{ "user_id": 2003, "player_name": "Ivan", "level": 4, "facebook_id": "100003" }
			]
			""").AsArray();

		public static bool Handles(string cmd)
		{
			return cmd == "facebook_get_friends" || cmd == "facebook_send_gift" || cmd == "facebook_take_gifts";
		}

		/// <summary>
		/// The answer to one of the commands Handles names; the player is locked by the caller.
		/// </summary>
		public static JsonObject Answer(Player player, JsonObject request)
		{
			switch ((string) request["cmd"])
			{
				case "facebook_get_friends":
					var ids = request["facebook_ids"]?.AsArray().Select(id => (string) id).ToList();
					var players = accounts_.Where(account => ids != null && ids.Contains((string) account["facebook_id"])).Select(account =>
					{
						var friend = account.DeepClone().AsObject();
						int time;
						friend["last_gift_time"] = player.GiftTimes.TryGetValue((int) account["user_id"], out time) ? time : 0;
						return (JsonNode) friend;
					});
					return new JsonObject { ["facebook_players"] = new JsonArray(players.ToArray()) };
				case "facebook_send_gift":
					var counters = player.Node["fb_gift_counters"].AsObject();
					counters["limit_count"] = (int) counters["limit_count"] + 1;
					counters["bonus_count"] = (int) counters["bonus_count"] + 1;
					player.GiftTimes[(int) request["to_user_id"]] = (int) DateTimeOffset.UtcNow.ToUnixTimeSeconds();
					return new JsonObject { ["fb_gift_counters"] = counters.DeepClone() };
				default:
					var from = (int?) request["from_user_id"];
					var gifts = player.Node["fb_received_gifts"].AsArray();
					for (var i = gifts.Count - 1; i >= 0; i--)
					{
						if (from == null || (int) gifts[i]["from_user_id"] == from)
						{
							gifts.RemoveAt(i);
						}
					}
					return new JsonObject();
			}
		}
	}
}
