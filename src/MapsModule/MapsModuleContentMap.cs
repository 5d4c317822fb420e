/*
 * Loads the maps content tables into static dictionaries keyed by each row's id, which the rest of
 * the program reads directly. Deserialize fills the key names first, reads each table through
 * ReadInt and then runs the base step. Each call replaces every dictionary.
 */
using System.Collections.Generic;
using SolleTo.Content;

namespace MapsModule
{
	public class MapsModuleContentMap : ContentMapBase
	{
		/// <summary>
		/// The static tables are null until Deserialize runs and are shared by every reader;
		/// MapZonesManager enumerates MapZones and removes entries from it.
		/// </summary>
		public static Dictionary<int, MapsEntries> Maps;
		public static Dictionary<int, MapObjectsEntries> MapObjects;
		public static Dictionary<int, MapObjectDisplayRequirementsEntries> MapObjectDisplayRequirements;
		public static Dictionary<int, MapObjectHologramRequirementsEntries> MapObjectHologramRequirements;
		public static Dictionary<int, MapSpawnPointsEntries> MapSpawnPoints;
		public static Dictionary<int, MapSpawnPointRequirementsEntries> MapSpawnPointRequirements;
		public static Dictionary<int, MapZonesEntries> MapZones;
		public static Dictionary<int, MapSoundTracksEntries> MapSoundTracks;
		public static Dictionary<int, MapZoneSoundTracksEntries> MapZoneSoundTracks;
		public static Dictionary<int, MapZoneTypesEntries> MapZoneTypes;
		public static Dictionary<int, ModeSettingsEntries> ModeSettings;
		
		public MapsModuleContentMap()
		{
			
		}
		
		public override void Deserialize()
		{
			// The keys must be filled before any ReadInt, because both the table names and the
			// column keys read by each entry are static fields that are null until then.
			MapsModuleContentKeys.Deserialize();
			Maps = ReadInt<MapsEntries>(MapsModuleContentKeys.maps);
			MapObjects = ReadInt<MapObjectsEntries>(MapsModuleContentKeys.map_objects);
			MapObjectDisplayRequirements = ReadInt<MapObjectDisplayRequirementsEntries>(MapsModuleContentKeys.map_object_display_requirements);
			MapObjectHologramRequirements = ReadInt<MapObjectHologramRequirementsEntries>(MapsModuleContentKeys.map_object_hologram_requirements);
			MapSpawnPoints = ReadInt<MapSpawnPointsEntries>(MapsModuleContentKeys.map_spawn_points);
			MapSpawnPointRequirements = ReadInt<MapSpawnPointRequirementsEntries>(MapsModuleContentKeys.map_spawn_point_requirements);
			MapZones = ReadInt<MapZonesEntries>(MapsModuleContentKeys.map_zones);
			MapSoundTracks = ReadInt<MapSoundTracksEntries>(MapsModuleContentKeys.map_sound_tracks);
			MapZoneSoundTracks = ReadInt<MapZoneSoundTracksEntries>(MapsModuleContentKeys.map_zone_sound_tracks);
			MapZoneTypes = ReadInt<MapZoneTypesEntries>(MapsModuleContentKeys.map_zone_types);
			ModeSettings = ReadInt<ModeSettingsEntries>(MapsModuleContentKeys.mode_settings);
			// The base step runs after every table here is read.
			base.Deserialize();
		}
	}
}
