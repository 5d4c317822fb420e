using System.Collections.Generic;
using SolleTo.Content;

namespace WorldMapModule
{
    /// <summary>
    /// The world map tables: the objects drawn on it, their icons and icon types, the location maps,
    /// the links between spawn points, and the world map settings.
    /// </summary>
    public class WorldMapContentMap : ContentMapBase
    {
        public static Dictionary<int, WorldMapObjectsEntries> WorldMapObjects;
        public static Dictionary<int, WorldMapIconsEntries> WorldMapIcons;
        public static Dictionary<int, WorldMapIconTypesEntries> WorldMapIconTypes;
        public static Dictionary<int, LocationMapsEntries> LocationMaps;
        public static Dictionary<int, MapSpawnPointLinksEntries> MapSpawnPointLinks;
        public static WorldMapSettingsEntry WorldMapSettings;

        public override void Deserialize()
        {
            WorldMapObjects = ReadInt<WorldMapObjectsEntries>("world_map_objects");
            WorldMapIcons = ReadInt<WorldMapIconsEntries>("world_map_icons");
            WorldMapIconTypes = ReadInt<WorldMapIconTypesEntries>("world_map_icon_types");
            LocationMaps = ReadInt<LocationMapsEntries>("location_maps");
            MapSpawnPointLinks = ReadInt<MapSpawnPointLinksEntries>("map_spawn_point_links");
            base.Deserialize();
        }

        public override void DeserializeSettings()
        {
            WorldMapSettings = new WorldMapSettingsEntry();
            WorldMapSettings.Deserialize();
        }
    }
}
