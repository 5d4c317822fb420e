using UnityEngine;

namespace WorldMapModule
{
    /// <summary>
    /// World map positions: from map coordinates to a map view's local position, which objects lie
    /// in a location map, and the object that stands for a spawn point.
    /// </summary>
    public static class WorldMapUtils
    {
        /// <summary>
        /// On the world map (no location) the position itself; on a location map, its offset from the
        /// location's centre at the location map's double scale.
        /// </summary>
        public static Vector3 ConvertToMapObjectLocalPosition(this Vector2 position, LocationMapsEntries location)
        {
            if (location == null)
            {
                return position;
            }
            return (position - location.Position) * 2f;
        }

        public static bool IsMapObjectInsideLocation(WorldMapObjectsEntries entry, LocationMapsEntries location)
        {
            return location == null || location.Rect.Contains(entry.Position);
        }

        public static WorldMapObjectsEntries GetMapObjectBySpawnPoint(int spawnPointId)
        {
            foreach (var entry in WorldMapContentMap.WorldMapObjects.Values)
            {
                if (entry.map_spawn_point_id == spawnPointId)
                {
                    return entry;
                }
            }
            return null;
        }

        /// <summary>
        /// The seconds a trip between two world map points takes, by car or on foot.
        /// </summary>
        public static float GetTravelDuration(Vector3 from, Vector3 to, bool byCar)
        {
            var settings = WorldMapContentMap.WorldMapSettings;
            return Vector2.Distance(from, to) / (byCar ? settings.carSpeed : settings.onFootSpeed);
        }

        /// <summary>
        /// The player's place on the world map: the map's ground (x and z over its size) laid over its
        /// location map's area; with no location map, the world map's centre.
        /// </summary>
        public static Vector2 ConvertPlayerToMapCoordinates(Vector3 position, MapsModule.MapsEntries map, LocationMapsEntries location)
        {
            if (location == null || map.map_size <= 0)
            {
                return Vector2.zero;
            }
            var rect = location.Rect;
            return new Vector2(rect.x + position.x / map.map_size * rect.width, rect.y + position.z / map.map_size * rect.height);
        }
    }
}
