namespace RelocationModule
{
    /// <summary>
    /// Where the player is: the map (0 while travelling), and the spawn point arrived at or travelled
    /// to (0 for none); on a trip, its start on the world map, by car (1) or not, and the distance done.
    /// </summary>
    public class LocationMessage : RemoteMessage
    {
        public int mapId;
        public int toSpawnPointId;
        public float fromX;
        public float fromY;
        public int byCar;
        public float distanceTraveled;

        public override void Deserialize()
        {
            mapId = GetInt("map_id");
            toSpawnPointId = GetInt("to_spawn_point_id", true);
            fromX = (float) GetDouble("from_x", true);
            fromY = (float) GetDouble("from_y", true);
            byCar = GetInt("by_car", true);
            distanceTraveled = (float) GetDouble("distance_traveled", true);
        }

        public override string ToString()
        {
            return string.Format("LocationMessage: mapId: {0}; toSpawnPointId: {1}; from: {2};{3}; byCar: {4}; distanceTraveled: {5};", mapId, toSpawnPointId, fromX, fromY, byCar, distanceTraveled);
        }
    }
}
