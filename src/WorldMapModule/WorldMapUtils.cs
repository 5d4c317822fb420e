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
    }
}
