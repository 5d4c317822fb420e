/*
 * One row linking two spawn points with a distance. Deserialize reads the id, both point ids and
 * the distance, each defaulting to 0 when missing, and uses the id as the item's int key.
 */
using SolleTo.Content;

namespace WorldMapModule
{
    /// <summary>
    /// A road between two spawn points, with its length.
    /// </summary>
    public class MapSpawnPointLinksEntries : ContentItem
    {
        public int id;
        public int spawn_point_a_id;
        public int spawn_point_b_id;
        public int distance;

        /// <summary>
        /// A and B keep their stored order, and nothing here treats the link as one-way.
        /// </summary>
        public int SpawnPointAId { get { return spawn_point_a_id; } }
        public int SpawnPointBId { get { return spawn_point_b_id; } }
        public int Distance { get { return distance; } }

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            spawn_point_a_id = TryGetInt("spawn_point_a_id", 0);
            spawn_point_b_id = TryGetInt("spawn_point_b_id", 0);
            distance = TryGetInt("distance", 0);
            base.Deserialize();
        }
    }
}
