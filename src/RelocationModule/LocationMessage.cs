namespace RelocationModule
{
    /// <summary>
    /// Where the player is: the map, and the spawn point arrived at (0 for none).
    /// </summary>
    public class LocationMessage : RemoteMessage
    {
        public int mapId;
        public int toSpawnPointId;

        public override void Deserialize()
        {
            mapId = GetInt("map_id");
            toSpawnPointId = GetInt("to_spawn_point_id", true);
        }

        public override string ToString()
        {
            return string.Format("LocationMessage: mapId: {0}; toSpawnPointId: {1};", mapId, toSpawnPointId);
        }
    }
}
