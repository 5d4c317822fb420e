using SolleTo.Content;

namespace MobsModule.Content
{
    /// <summary>
    /// One mob placed on a map. Callers read it under two naming sets, so the PascalCase members
    /// read the same fields.
    /// </summary>
    public class MapMobsEntries : ContentItem
    {
        public int id;
        public int map_id;
        public int mob_id;
        public int offline;

        public int Id
        {
            get { return id; }
        }

        public int MapId
        {
            get { return map_id; }
        }

        public int MobId
        {
            get { return mob_id; }
        }

        /// <summary>
        /// 1 when the client spawns the mob itself.
        /// </summary>
        public int Offline
        {
            get { return offline; }
        }

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            map_id = TryGetInt("map_id", 0);
            mob_id = TryGetInt("mob_id", 0);
            offline = TryGetInt("offline", 0);
            base.Deserialize();
        }
    }
}
