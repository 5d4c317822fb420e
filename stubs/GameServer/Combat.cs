// The stand-in game server: the fight commands, with damage from the attacker's weapon on the targets' health and armour.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>
	/// Sets the clips a reload names. Answers a hit on several targets (hit_multi) with each target's
	/// damage, health and armour: the damage of the attacker's selected artikul, taken by the armour
	/// first, then by the health. The targets are the players connected and those a "player_in" push brought in. The artikuls are the
	/// game's table, shipped beside the server.
	/// </summary>
	public sealed class Combat
	{
		private static readonly Lazy<Dictionary<int, JsonObject>> artikuls_ = new Lazy<Dictionary<int, JsonObject>>(() =>
			Mobs.Table("artikuls").ToDictionary(artikul => (int) artikul["id"]));

		private readonly Dictionary<string, JsonObject> pushed_ = new Dictionary<string, JsonObject>();

		/// <summary>
		/// The state of a mob by its pers_id, a target too.
		/// </summary>
		public Func<string, JsonObject> Mob { get; set; }

		/// <summary>
		/// The experience a kill gives the killer.
		/// </summary>
		public const int KillExp = 10;

		/// <summary>
		/// Adds a kill's experience to the killer's exp_level and gives the "exp_item" push that tells
		/// it; the killer is locked by the caller.
		/// </summary>
		public static JsonObject AddKillExp(Player killer)
		{
			var expLevel = killer.Node["exp_level"];
			expLevel["exp"] = (int) expLevel["exp"] + KillExp;
			expLevel["exp_acc"] = (int) expLevel["exp_acc"] + KillExp;
			return new JsonObject { ["pers_id"] = killer.Node["pers_id"]?.DeepClone(), ["exp"] = KillExp };
		}

		public static bool Handles(string cmd)
		{
			return cmd == "hit_multi";
		}

		/// <summary>
		/// Keeps the state of a player a push brings in, and drops it when a push takes it out.
		/// </summary>
		public void Pushed(string cmd, JsonObject data)
		{
			lock (pushed_)
			{
				if (cmd == "player_in")
				{
					pushed_[(string) data["pers_id"]] = (JsonObject) data.DeepClone();
				}
				else if (cmd == "player_exit")
				{
					pushed_.Remove((string) data["pers_id"]);
				}
			}
		}

		/// <summary>
		/// A reload's cartridge slots, each named by a weapon's artikul, set that weapon's clip (the
		/// player's weapons by item_id) to their count; the player is locked by the caller.
		/// </summary>
		public static void Reload(Player player, JsonObject request)
		{
			var weapons = player.Node["weapons"].AsArray();
			foreach (var slot in request["cartridge_slots"]?.AsArray() ?? new JsonArray())
			{
				int itemId;
				if (!int.TryParse((string) slot["name"], out itemId))
				{
					continue;
				}
				var weapon = weapons.FirstOrDefault(item => (int) item["item_id"] == itemId);
				if (weapon == null)
				{
					weapon = new JsonObject { ["item_id"] = itemId };
					weapons.Add(weapon);
				}
				weapon["ammo"] = (int) slot["count"];
			}
		}

		/// <summary>
		/// A shot (a miss or a hit_multi) takes its rounds from the clip of the player's selected
		/// artikul and answers with the player's weapons; the player is locked by the caller.
		/// </summary>
		public static JsonNode Shoot(Player player, int shots)
		{
			var weapons = player.Node["weapons"].AsArray();
			var weapon = weapons.FirstOrDefault(item => (int) item["item_id"] == (int?) player.Node["selected_artikul"]);
			if (weapon != null)
			{
				weapon["ammo"] = Math.Max((int) weapon["ammo"] - shots, 0);
			}
			return weapons.DeepClone();
		}

		/// <summary>
		/// The answer to hit_multi; the attacker is locked by the caller, the connected players are
		/// given by their pers_id.
		/// </summary>
		public JsonObject Answer(Player player, JsonObject request, IDictionary<string, Player> players)
		{
			JsonObject artikul;
			artikuls_.Value.TryGetValue((int?) player.Node["selected_artikul"] ?? 0, out artikul);
			int damage = (int?) artikul?["damage"] ?? 0;
			var damageList = new JsonArray();
			lock (pushed_)
			{
				foreach (var target in request["targets"]?.AsArray().Select(id => (string) id) ?? Enumerable.Empty<string>())
				{
					Player other;
					JsonObject state = players.TryGetValue(target, out other) ? other.Node : pushed_.GetValueOrDefault(target) ?? Mob?.Invoke(target);
					if (state == null)
					{
						continue;
					}
					int health = (int?) state["health"] ?? 0, armor = (int?) state["armor"] ?? 0;
					int absorbed = Math.Min(damage, armor);
					state["armor"] = armor - absorbed;
					state["health"] = Math.Max(health - (damage - absorbed), 0);
					damageList.Add(new JsonObject { ["target"] = target, ["damage"] = damage, ["health"] = state["health"].DeepClone(), ["armor"] = state["armor"].DeepClone() });
				}
			}
			return new JsonObject { ["damage_list"] = damageList };
		}
	}
}
