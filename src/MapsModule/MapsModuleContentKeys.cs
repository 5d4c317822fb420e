/*
 * Holds the string keys and folder paths used to read the maps content, as public static fields.
 * The fields are null until Deserialize assigns them, so Deserialize must run before any entry
 * class or table read uses a key. MapsModuleContentMap.Deserialize calls it first for that reason.
 * Each key's text equals its field name, and keys such as id, title and description are shared by
 * several entry classes.
 */
using SolleTo.Content;

namespace MapsModule
{
	public class MapsModuleContentKeys
	{
		/// <summary>
		/// The four fields with numeric suffixes hold folder paths, not column keys.
		/// </summary>
		public static string GetFullMapPath44;
		public static string GetFullVoxelClustersConfigPath45;
		public static string GetFullMobsGridConfigPath46;
		public static string GetFullEnvironmentModelPath47;
		/// <summary>
		/// Column keys; a key read before Deserialize runs is null.
		/// </summary>
		public static string type_id;
		public static string mode_setting_id;
		public static string location_map_id;
		public static string icon;
		public static string picture;
		public static string voxel_clusters_config;
		public static string mobs_grid_config;
		public static string avg_level;
		public static string ambient_sound_id;
		public static string critical_height;
		public static string falling_safe_height;
		public static string falling_damage;
		public static string center_position;
		public static string voxel_restore_timeout;
		public static string instant_move;
		public static string battle_sound_group_id;
		public static string disable_auto_dig;
		public static string environment_model;
		public static string map_id;
		public static string title;
		public static string description;
		public static string hologram_model_id;
		public static string hologram_position;
		public static string hologram_rotation;
		public static string drop_bonus_id;
		public static string respawn_time;
		public static string drop_quest_id;
		public static string map_object_id;
		/// <summary>
		/// id is read by every entry class here and copied into intKey.
		/// </summary>
		public static string id;
		public static string side;
		public static string position;
		public static string rotation;
		public static string object_model_id;
		public static string opened;
		public static string unlock_at_approach;
		public static string sound_id;
		public static string spawn_point_id;
		public static string requirement_id;
		public static string key1;
		public static string value;
		public static string value2;
		public static string sort_val;
		/// <summary>
		/// zone_type_id picks the MapZone subclass through MapZoneTypesManager.
		/// </summary>
		public static string zone_type_id;
		public static string zone_position;
		public static string zone_size;
		public static string sound_track_id;
		public static string map_zone_id;
		public static string mute;
		public static string color;
		public static string mode_id;
		public static string players_limit;
		public static string ttl;
		public static string forbidden_time_left;
		public static string flags;
		public static string player_drop_bonus_id;
		public static string wear_for_damage;
		/// <summary>
		/// Table names passed to ReadInt by MapsModuleContentMap, one for each of its dictionaries.
		/// </summary>
		public static string maps;
		public static string map_objects;
		public static string map_object_display_requirements;
		public static string map_object_hologram_requirements;
		public static string map_spawn_points;
		public static string map_spawn_point_requirements;
		public static string map_zones;
		public static string map_sound_tracks;
		public static string map_zone_sound_tracks;
		public static string map_zone_types;
		public static string mode_settings;
		public MapsModuleContentKeys()
		{
			
		}
		
		public static void Deserialize()
		{
			// The four path prefixes each end with a slash.
			GetFullMapPath44 = "content/maps/files/";
			GetFullVoxelClustersConfigPath45 = "content/maps/voxel_clusters_configs/";
			GetFullMobsGridConfigPath46 = "content/maps/mobs_grid_configs/";
			GetFullEnvironmentModelPath47 = "content/maps/environment_models/";
			type_id = "type_id";
			mode_setting_id = "mode_setting_id";
			location_map_id = "location_map_id";
			icon = "icon";
			picture = "picture";
			voxel_clusters_config = "voxel_clusters_config";
			mobs_grid_config = "mobs_grid_config";
			avg_level = "avg_level";
			ambient_sound_id = "ambient_sound_id";
			critical_height = "critical_height";
			falling_safe_height = "falling_safe_height";
			falling_damage = "falling_damage";
			center_position = "center_position";
			voxel_restore_timeout = "voxel_restore_timeout";
			instant_move = "instant_move";
			battle_sound_group_id = "battle_sound_group_id";
			disable_auto_dig = "disable_auto_dig";
			environment_model = "environment_model";
			map_id = "map_id";
			title = "title";
			description = "description";
			hologram_model_id = "hologram_model_id";
			hologram_position = "hologram_position";
			hologram_rotation = "hologram_rotation";
			drop_bonus_id = "drop_bonus_id";
			respawn_time = "respawn_time";
			drop_quest_id = "drop_quest_id";
			map_object_id = "map_object_id";
			// Each assignment is a plain literal matching its field name, so renaming a content
			// column means changing the literal, not the field.
			id = "id";
			side = "side";
			position = "position";
			rotation = "rotation";
			object_model_id = "object_model_id";
			opened = "opened";
			unlock_at_approach = "unlock_at_approach";
			sound_id = "sound_id";
			spawn_point_id = "spawn_point_id";
			requirement_id = "requirement_id";
			key1 = "key1";
			value = "value";
			value2 = "value2";
			sort_val = "sort_val";
			zone_type_id = "zone_type_id";
			zone_position = "zone_position";
			zone_size = "zone_size";
			sound_track_id = "sound_track_id";
			map_zone_id = "map_zone_id";
			mute = "mute";
			color = "color";
			mode_id = "mode_id";
			players_limit = "players_limit";
			ttl = "ttl";
			forbidden_time_left = "forbidden_time_left";
			flags = "flags";
			player_drop_bonus_id = "player_drop_bonus_id";
			wear_for_damage = "wear_for_damage";
			// These table names must match the MapsModuleContentMap fields they fill, e.g.
			// map_zones fills MapZones.
			maps = "maps";
			map_objects = "map_objects";
			map_object_display_requirements = "map_object_display_requirements";
			map_object_hologram_requirements = "map_object_hologram_requirements";
			map_spawn_points = "map_spawn_points";
			map_spawn_point_requirements = "map_spawn_point_requirements";
			map_zones = "map_zones";
			map_sound_tracks = "map_sound_tracks";
			map_zone_sound_tracks = "map_zone_sound_tracks";
			map_zone_types = "map_zone_types";
			mode_settings = "mode_settings";
		}
	}
}
