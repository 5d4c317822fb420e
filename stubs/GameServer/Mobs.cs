// The stand-in game server: the mobs of the maps, from the game's tables shipped beside the server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>
	/// One mob for each map mob behaviour not flagged offline (the game makes those), at its spawn point with its kind's health, owned by the
	/// first player that enters (who then sends its state). Answers sync_mobs with them all, takes
	/// the owner's mob_states, and a mob killed by a hit goes. A mob flagged offline is only a target,
	/// under the game's pers_id for it, whole again after a kill.
	/// </summary>
	public sealed class Mobs
	{
		private readonly Dictionary<string, JsonObject> mobs_;
		private readonly Dictionary<string, JsonObject> offline_;
		private readonly Dictionary<string, JsonObject> fresh_;
		private readonly Dictionary<int, int[]> groups_;

		public Mobs()
		{
			var kinds = Table("mobs").ToDictionary(mob => (int) mob["id"]);
			groups_ = kinds.ToDictionary(kind => kind.Key, kind => ((string) kind.Value["groups"] ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray());
			var mapMobs = Table("map_mobs").ToDictionary(mapMob => (int) mapMob["id"]);
			var states = Table("map_mob_behaviors").Where(behavior => mapMobs.ContainsKey((int) behavior["map_mob_id"])).ToLookup(
				behavior => (int) mapMobs[(int) behavior["map_mob_id"]]["offline"] == 1,
				behavior =>
				{
					var mapMob = mapMobs[(int) behavior["map_mob_id"]];
					var mobId = (int) mapMob["mob_id"];
					return new JsonObject
					{
						["mob_pers_id"] = (int) mapMob["offline"] == 1 ? $"mob{mobId}_inst{mapMob["id"]}_beh{behavior["id"]}" : "mob" + behavior["id"],
						["mob_id"] = mobId,
						["behavior_id"] = (int) behavior["id"],
						["health"] = (int) kinds[mobId]["health_max"],
						["armor"] = (int) kinds[mobId]["armor_max"],
						["position"] = Vector((string) behavior["spawn_point"]),
						["rotation"] = Vector((string) behavior["spawn_rotation"])
					};
				});
			mobs_ = states[false].ToDictionary(mob => (string) mob["mob_pers_id"]);
			fresh_ = states[true].ToDictionary(mob => (string) mob["mob_pers_id"]);
			offline_ = fresh_.ToDictionary(mob => mob.Key, mob => (JsonObject) mob.Value.DeepClone());
		}

		public static bool Handles(string cmd)
		{
			return cmd == "sync_mobs" || cmd == "mob_states";
		}

		/// <summary>
		/// The state of the mob of that pers_id, which hits change; null for none.
		/// </summary>
		public JsonObject Get(string persId)
		{
			lock (mobs_)
			{
				return mobs_.GetValueOrDefault(persId) ?? offline_.GetValueOrDefault(persId);
			}
		}

		/// <summary>
		/// Whether the pers_id is a mob the game makes (its body goes without a mob_out).
		/// </summary>
		public bool Offline(string persId)
		{
			return fresh_.ContainsKey(persId);
		}

		/// <summary>
		/// The mob_in pushes for a player that enters: the mobs with no owner become its.
		/// </summary>
		public IEnumerable<JsonObject> Enter(Player player)
		{
			lock (mobs_)
			{
				foreach (var mob in mobs_.Values.Where(mob => mob["owner_id"] == null))
				{
					mob["owner_id"] = player.Node["pers_id"]?.DeepClone();
				}
				return mobs_.Values.Select(mob => new JsonObject { ["mob"] = mob.DeepClone() }).ToList();
			}
		}

		/// <summary>
		/// The answer to sync_mobs, or to mob_states after the states of the player's own mobs are
		/// taken.
		/// </summary>
		public JsonObject Answer(Player player, JsonObject request)
		{
			lock (mobs_)
			{
				if ((string) request["cmd"] == "mob_states")
				{
					foreach (var state in request["mobs"]?.AsArray() ?? new JsonArray())
					{
						JsonObject mob;
						if (mobs_.TryGetValue((string) state["mob_pers_id"], out mob) && (string) mob["owner_id"] == (string) player.Node["pers_id"])
						{
							foreach (var field in state.AsObject().Where(field => field.Key != "mob_pers_id"))
							{
								mob[field.Key] = field.Value?.DeepClone();
							}
						}
					}
					return new JsonObject();
				}
				return Update();
			}
		}

		/// <summary>
		/// All the mobs, as a players_update push and the sync_mobs answer carry them.
		/// </summary>
		public JsonObject Update()
		{
			lock (mobs_)
			{
				return new JsonObject { ["mobs"] = new JsonArray(mobs_.Values.Select(mob => mob.DeepClone()).ToArray()) };
			}
		}

		/// <summary>
		/// Takes out a mob the player's hit killed and counts the kill in its KILL_MOB (by the mob's
		/// kind) and KILL_MOB_GROUP (by each group of the kind) requirements: the requirements_update
		/// push, or null when there is no mob of that pers_id. The player is locked by the caller.
		/// </summary>
		public JsonObject Kill(Player player, string persId)
		{
			JsonObject mob;
			lock (mobs_)
			{
				if (!mobs_.Remove(persId, out mob) && !offline_.Remove(persId, out mob))
				{
					return null;
				}
				if (Offline(persId))
				{
					offline_[persId] = (JsonObject) fresh_[persId].DeepClone();
				}
			}
			var mobId = (int) mob["mob_id"];
			var updates = new JsonArray(Count(player, "KILL_MOB", mobId));
			foreach (var group in groups_[mobId])
			{
				updates.Add(Count(player, "KILL_MOB_GROUP", group));
			}
			return new JsonObject { ["requirements_update"] = updates };
		}

		private static JsonNode Count(Player player, string requirementId, int key)
		{
			var requirements = player.Node["requirements"].AsArray();
			var requirement = requirements.FirstOrDefault(item => (string) item["requirement_id"] == requirementId && (int) item["key1"] == key);
			if (requirement == null)
			{
				requirement = new JsonObject { ["requirement_id"] = requirementId, ["key1"] = key, ["value"] = 0 };
				requirements.Add(requirement);
			}
			requirement["value"] = (int) requirement["value"] + 1;
			return requirement.DeepClone();
		}

		/// <summary>
		/// A content file shipped beside the server, by its name.
		/// </summary>
		internal static JsonNode Read(string name)
		{
			return JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "content", name + ".json")));
		}

		internal static IEnumerable<JsonObject> Table(string name)
		{
			return Read(name).AsArray().Select(row => row.AsObject());
		}

		private static JsonObject Vector(string value)
		{
			var parts = value.Split(';').Select(part => double.Parse(part, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
			return new JsonObject { ["x"] = parts[0], ["y"] = parts[1], ["z"] = parts[2] };
		}
	}
}
