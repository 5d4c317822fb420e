/*
 * Holds content records for maps, map objects, map zones and the requirement rows tied to map
 * objects. Each record fills its public fields from named keys in Deserialize, using 0 or
 * string.Empty for any missing key, and then calls the base Deserialize. Related rows are joined
 * by id when a property is read. A map scans the global tables in MapsModuleContentMap and
 * MobsContentMap for rows whose map_id matches its id, a map object scans for requirement rows by
 * map_object_id, and a zone scans for zone sound tracks by map_zone_id. Most of these return null
 * without caching while their table is null, but once a scan has run its result is kept, so rows
 * added afterwards are not seen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SolleTo.Content;
using ShapesModule;
using MobsModule.Content;
using SolleTo.Requirements;

/// <summary>
/// Base class for general content items 
/// </summary>
public class MapBaseEntry : ContentItem
{
	//###############################################################
	//	Public Content Fields
	//###############################################################

	public int id;
	public string title;
	public string description;
	public float sort_val;
	public int skybox_id;
	public string map_file;
	public int map_size;
	public int sound_group_id;
	public string killcam_position;
	public string killcam_rotation;
	public int death_coordinate;

	//###############################################################
	//	Virtual Methods
	//###############################################################

	public override void Deserialize()
	{
		// Missing keys fall back to 0 or string.Empty, so a row without an id key gets id 0 and
		// therefore intKey 0.
		id = TryGetInt("id", 0);
		intKey = id;
		title = TryGetString("title", string.Empty);
		description = TryGetString("description", string.Empty);
		sort_val = TryGetFloat("sort_val", 0);
		skybox_id = TryGetInt("skybox_id", 0);
		map_file = TryGetString("map_file", string.Empty);
		map_size = TryGetInt("map_size", 0);
		sound_group_id = TryGetInt("sound_group_id", 0);
		killcam_position = TryGetString("killcam_position", string.Empty);
		killcam_rotation = TryGetString("killcam_rotation", string.Empty);
		death_coordinate = TryGetInt("death_coordinate", 0);

		base.Deserialize();
	}
}


namespace MapsModule
{
	/// <summary>
	/// Maps objects is the content for event objects on map (NPC, Portals etc) that you want to spawn when enabling the 
	/// map. Additional requirement content is created to define what the object will do.
	/// </summary>
	[Serializable]
	public class MapObjectsEntries : ShapesModule.ShapeInstanceEntries
	{
		//###############################################################
		//	Public Content Fields
		//###############################################################

		public int map_id;
		public string title;
		public string description;
		public int hologram_model_id;
		public string hologram_position;
		public string hologram_rotation;
		public int drop_bonus_id;
		public int respawn_time;
		public int drop_quest_id;

		/// <summary>
		/// The same fields under the names some callers read.
		/// </summary>
		public int Id { get { return id; } }
		public int DropBonusId { get { return drop_bonus_id; } }
		public int DropQuestId { get { return drop_quest_id; } }
		public int RespawnTime { get { return respawn_time; } }

		//###############################################################
		//	Public Access Fields
		//###############################################################

		public MapObjectDisplayRequirementsEntries[]	displayRequirements
		{
			get
			{
				// A null table returns null without touching the cache, so a read made before the
				// requirements table is loaded yields null and a later read scans again.
				if (MapsModuleContentMap.MapObjectDisplayRequirements == null)
				{
					return null;
				}

				// The cache is an array even when no row matches (length zero), so an object with
				// no requirements is scanned only once, and rows added to the table after that
				// first scan are never picked up.
				if (displayRequirements_ != null)
				{
					return displayRequirements_;
				}

				List<MapObjectDisplayRequirementsEntries> entries = new List<MapObjectDisplayRequirementsEntries>();

				// Linear scan over every requirement row, keeping those whose map_object_id equals
				// this object's id. With id 7 and rows tagged 7, 3 and 7, the result holds the two
				// rows tagged 7 in the table's enumeration order.
				foreach (MapObjectDisplayRequirementsEntries content in MapsModuleContentMap.MapObjectDisplayRequirements.Values)
				{
					if (content.map_object_id == id)
					{
						entries.Add(content);
					}
				}

				displayRequirements_ = entries.ToArray();

				return displayRequirements_;
			}
		}

		/// <summary>
		/// Same lookup and caching as displayRequirements, but over the hologram requirements table
		/// and matched on the same map_object_id link.
		/// </summary>
		public MapObjectHologramRequirementsEntries[]	hologramRequirements
		{
			get
			{
				if (MapsModuleContentMap.MapObjectHologramRequirements == null)
				{
					return null;
				}

				if (hologramRequirements_ != null)
				{
					return hologramRequirements_;
				}

				List<MapObjectHologramRequirementsEntries> entries = new List<MapObjectHologramRequirementsEntries>();

				foreach (MapObjectHologramRequirementsEntries content in MapsModuleContentMap.MapObjectHologramRequirements.Values)
				{
					if (content.map_object_id == id)
					{
						entries.Add(content);
					}
				}

				hologramRequirements_ = entries.ToArray();

				return hologramRequirements_;
			}
		}

		public Vector3 Position
		{
			get
			{
				// position_ is nullable so that the first read parses pos with ';' as the
				// separator and later reads return the stored Vector3. A change to pos after the
				// first read is not reflected.
				if (position_ != null)
				{
					return position_.Value;
				}

				position_ = Vector3Utils.SafeParse(pos, ';');

				return position_.Value;
			}
		}

		//###############################################################
		//	Virtual Methods
		//###############################################################

		public override void Deserialize()
		{
			intKey = id;
			intKey = id;
			// Keys come from MapsModuleContentKeys rather than string literals, and each missing
			// key falls back to 0 or string.Empty.
			map_id = TryGetInt(MapsModuleContentKeys.map_id, 0);
			title = TryGetString(MapsModuleContentKeys.title, string.Empty);
			description = TryGetString(MapsModuleContentKeys.description, string.Empty);
			hologram_model_id = TryGetInt(MapsModuleContentKeys.hologram_model_id, 0);
			hologram_position = TryGetString(MapsModuleContentKeys.hologram_position, string.Empty);
			hologram_rotation = TryGetString(MapsModuleContentKeys.hologram_rotation, string.Empty);
			drop_bonus_id = TryGetInt(MapsModuleContentKeys.drop_bonus_id, 0);
			respawn_time = TryGetInt(MapsModuleContentKeys.respawn_time, 0);
			drop_quest_id = TryGetInt(MapsModuleContentKeys.drop_quest_id, 0);

			base.Deserialize();
		}

		//################################################
		//	Private Memory
		//################################################

		private MapObjectDisplayRequirementsEntries[] displayRequirements_ = null;
		private MapObjectHologramRequirementsEntries[] hologramRequirements_ = null;

		private Vector3?		position_ = null;
	}

	/// <summary>
	/// entries that define the base settings for all of the maps
	/// </summary>
	public class MapsEntries : MapBaseEntry
	{
		public MapsEntries() : base()
		{
		}

		//###############################################################
		//	Public Access Fields
		//###############################################################

		public MapSpawnPointsEntries[] mapSpawnPoints
		{
			get
			{
				// Same pattern as the map object requirement arrays: null while the spawn point
				// table is null, otherwise an array of rows whose map_id equals this map's id,
				// cached even when empty.
				if (MapsModuleContentMap.MapSpawnPoints == null)
				{
					return null;
				}

				if (mapSpawnPoints_ != null)
				{
					return mapSpawnPoints_;
				}

				List<MapSpawnPointsEntries> entries = new List<MapSpawnPointsEntries>();

				foreach (MapSpawnPointsEntries content in MapsModuleContentMap.MapSpawnPoints.Values)
				{
					if (content.map_id == id)
					{
						entries.Add(content);
					}
				}

				mapSpawnPoints_ = entries.ToArray();

				return mapSpawnPoints_;
			}
		}

		/// <summary>
		/// Unlike the array properties, this checks the cache before the table, so once built the
		/// list is returned even if the table is later cleared. The list itself is handed out, so a
		/// caller that adds to or removes from it changes the cached result for every later reader.
		/// </summary>
		public List<MapObjectsEntries>	MapObjects
		{
			get
			{
				// Null while the map objects table isn't loaded; nothing is cached then, so a later
				// call scans again once it is.
				if (mapObjects_ != null)
				{
					return mapObjects_;
				}

				if (MapsModuleContentMap.MapObjects == null)
				{
					return null;
				}

				mapObjects_ = new List<MapObjectsEntries>();

				// Matches on map_id against this map's id, and an empty list is cached when no
				// object belongs to the map.
				foreach (MapObjectsEntries content in MapsModuleContentMap.MapObjects.Values)
				{
					if (content.map_id == id)
					{
						mapObjects_.Add(content);
					}
				}

				return mapObjects_;
			}
		}

		public bool		Island
		{
			get
			{
				// True only when type_id is 1; any other value, including the default 0 from a
				// missing key, gives false.
				return type_id == 1;
			}
		}

		//###############################################################
		//	Public Content Fields
		//###############################################################

		public int type_id;
		public int mode_setting_id;
		public int location_map_id;
		public string icon;
		public string picture;
		public string voxel_clusters_config;
		public string mobs_grid_config;
		public int avg_level;
		public int ambient_sound_id;
		public int critical_height;
		public int falling_safe_height;
		public float falling_damage;
		public string center_position;
		public int voxel_restore_timeout;
		public int instant_move;
		public int battle_sound_group_id;
		public int disable_auto_dig;
		public string environment_model;

		/// <summary>
		/// The same fields under the names some callers read.
		/// </summary>
		public int Id { get { return id; } }
		public string Title { get { return title; } }
		public string Picture { get { return picture; } }

		/// <summary>
		/// Plain concatenation of a fixed prefix and the stored name, so an empty picture yields
		/// the prefix alone.
		/// </summary>
		public string GetFullPicturePath() { return SolleToContentKeys.GetFullPath44 + picture; }
		public int ModeSettingId { get { return mode_setting_id; } }
		public int VoxelRestoreTimeout { get { return voxel_restore_timeout; } }

		//###############################################################
		//	Virtual Methods
		//###############################################################

		public override void Deserialize()
		{
			intKey = id;
			intKey = id;
      
			// Each missing key falls back to 0 or string.Empty, so a row without type_id reads as
			// not Island and a row without file names makes the path helpers return only their
			// prefixes.
			type_id = TryGetInt(MapsModuleContentKeys.type_id, 0);
			mode_setting_id = TryGetInt(MapsModuleContentKeys.mode_setting_id, 0);
			location_map_id = TryGetInt(MapsModuleContentKeys.location_map_id, 0);
			icon = TryGetString(MapsModuleContentKeys.icon, string.Empty);
			picture = TryGetString(MapsModuleContentKeys.picture, string.Empty);
			voxel_clusters_config = TryGetString(MapsModuleContentKeys.voxel_clusters_config, string.Empty);
			mobs_grid_config = TryGetString(MapsModuleContentKeys.mobs_grid_config, string.Empty);
			avg_level = TryGetInt(MapsModuleContentKeys.avg_level, 0);
			ambient_sound_id = TryGetInt(MapsModuleContentKeys.ambient_sound_id, 0);
			critical_height = TryGetInt(MapsModuleContentKeys.critical_height, 0);
			falling_safe_height = TryGetInt(MapsModuleContentKeys.falling_safe_height, 0);
			falling_damage = TryGetFloat(MapsModuleContentKeys.falling_damage, 0.0f);
			center_position = TryGetString(MapsModuleContentKeys.center_position, string.Empty);
			voxel_restore_timeout = TryGetInt(MapsModuleContentKeys.voxel_restore_timeout, 0);
			instant_move = TryGetInt(MapsModuleContentKeys.instant_move, 0);
			battle_sound_group_id = TryGetInt(MapsModuleContentKeys.battle_sound_group_id, 0);
			disable_auto_dig = TryGetInt(MapsModuleContentKeys.disable_auto_dig, 0);
			environment_model = TryGetString(MapsModuleContentKeys.environment_model, string.Empty);

			base.Deserialize();
		}

		//###############################################################
		//	Data Methods
		//###############################################################

		/// <summary>
		/// Gets full path for Environment Model
		/// </summary>
		public string	GetFullEnvironmentModelPath()
		{
			// Prefix plus environment_model with no separator added, so the prefix must already
			// end where the name begins; an empty name returns just the prefix.
			return MapsModuleContentKeys.GetFullEnvironmentModelPath47 + environment_model;
		}

		/// <summary>
		/// Get the full path for the map file
		/// </summary>
		public string GetFullMapPath()
		{
			// map_file is read in MapBaseEntry.Deserialize, so this path is only meaningful after
			// that base step has run.
			return MapsModuleContentKeys.GetFullMapPath44 + map_file;
		}

		public string GetFullMobsGridConfigPath()
		{
			return MapsModuleContentKeys.GetFullMobsGridConfigPath46 + mobs_grid_config;
		}

		/// <summary>
		/// Get the full path for the Voxel Cluster Config file
		/// </summary>
		public string GetFullVoxelClustersConfigPath()
		{
			return MapsModuleContentKeys.GetFullVoxelClustersConfigPath45 + voxel_clusters_config;
		}

		//###############################################################
		//	Private Memory
		//###############################################################

		private MapSpawnPointsEntries[] mapSpawnPoints_ = null;
		private List<MapObjectsEntries> mapObjects_ = null;


		public List<MapSoundTracksEntries> SoundTracks
		{
			get
			{

				if (soundTracks_ != null)
				{
					return soundTracks_;
				}

				// Same order as MapObjects: the cache is checked first, a null table yields null
				// without caching, and the built list is shared with every caller.
				if (MapsModuleContentMap.MapSoundTracks == null)
				{
					return null;
				}

				soundTracks_ = new List<MapSoundTracksEntries>();

				foreach (MapSoundTracksEntries content in MapsModuleContentMap.MapSoundTracks.Values)
				{
					if (content.map_id == id)
					{
						soundTracks_.Add(content);
					}
				}

				return soundTracks_;
			}
		}

		//###############################################################
		//	Private Memory
		//###############################################################

		private List<MapSoundTracksEntries> soundTracks_ = null;

		//###############################################################
		//	Public Access Fields
		//###############################################################

		public List<MapMobBehaviorsEntries> Mobs
		{
			get
			{
				if (mobs_ != null)
				{
					return mobs_;
				}

				mobs_ = new List<MapMobBehaviorsEntries>();

				// Each behavior row is matched through its MapMob record's map_id, so the join
				// runs behavior to map mob to map. The list is built on the first read and then
				// returned unchanged on later reads.
				foreach (MapMobBehaviorsEntries content in MobsModule.Content.MobsContentMap.MapMobBehaviors.Values)
				{
					if (content.MapMob.map_id == id)
					{
						mobs_.Add(content);
					}
				}

				return mobs_;
			}
		}

		//###############################################################
		//	Private Memory
		//###############################################################

		private List<MapMobBehaviorsEntries> mobs_ = null;
	}

	[Serializable]
	public class MapZonesEntries : ContentItem
	{
		//###############################################################
		//	Public Content Fields
		//###############################################################

		public string title;
		public int id;
		public int map_id;
		public int zone_type_id;
		public string zone_position;
		public string zone_size;
		public int ambient_sound_id;

		//###############################################################
		//	Virtual Methods
		//###############################################################

		public override void Deserialize()
		{
			// A zone without an id key gets id 0 and intKey 0, and would then collect every zone
			// sound track whose map_zone_id is also 0.
			id = TryGetInt(MapsModuleContentKeys.id, 0);
			intKey = id;
			map_id = TryGetInt(MapsModuleContentKeys.map_id, 0);
			zone_type_id = TryGetInt(MapsModuleContentKeys.zone_type_id, 0);
			zone_position = TryGetString(MapsModuleContentKeys.zone_position, string.Empty);
			zone_size = TryGetString(MapsModuleContentKeys.zone_size, string.Empty);
			ambient_sound_id = TryGetInt(MapsModuleContentKeys.ambient_sound_id, 0);

			base.Deserialize();
		}


		public List<MapZoneSoundTracksEntries> SoundTracks
		{
			get
			{
				if (soundTracks_ != null)
				{
					return soundTracks_;
				}

				// Same lazy pattern as the map's SoundTracks, but over the zone sound track table
				// and matched on map_zone_id against this zone's id.
				if (MapsModuleContentMap.MapZoneSoundTracks == null)
				{
					return null;
				}

				soundTracks_ = new List<MapZoneSoundTracksEntries>();

				foreach (MapZoneSoundTracksEntries content in MapsModuleContentMap.MapZoneSoundTracks.Values)
				{
					if (content.map_zone_id == id)
					{
						soundTracks_.Add(content);
					}
				}

				return soundTracks_;
			}
		}

		//###############################################################
		//	Private Memory
		//###############################################################

		private List<MapZoneSoundTracksEntries> soundTracks_ = null;
	}

	public class MapObjectDisplayRequirementsEntries : RequirementsEntries
	{
		//###############################################################
		//	Public Content Fields
		//###############################################################

		public int map_object_id;

		//###############################################################
		//	Virtual Methods
		//###############################################################

		public override void Deserialize()
		{
			intKey = id;
			intKey = id;
			// map_object_id is the link read by MapObjectsEntries.displayRequirements, which
			// collects every row whose value equals that object's id. It is 0 when the key is
			// missing, so such rows match only an object with id 0.
			map_object_id = TryGetInt(MapsModuleContentKeys.map_object_id, 0);

			base.Deserialize();
		}
	}

	public class MapObjectHologramRequirementsEntries : RequirementsEntries
	{
		//###############################################################
		//	Public Content Fields
		//###############################################################

		public int map_object_id;

		//###############################################################
		//	Virtual Methods
		//###############################################################

		public override void Deserialize()
		{
			intKey = id;
			intKey = id;
			// The link read by MapObjectsEntries.hologramRequirements; as with display
			// requirements, a missing key gives 0 and ties the row to an object with id 0.
			map_object_id = TryGetInt(MapsModuleContentKeys.map_object_id, 0);

			base.Deserialize();
		}
	}
}
