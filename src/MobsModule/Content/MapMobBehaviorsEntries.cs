using SolleTo.Content;
using UnityEngine;

namespace MobsModule.Content
{
    /// <summary>
    /// One behaviour of a map mob: where it spawns ("x;y;z") and facing what. MapMob and Mob are
    /// looked up on every read and are null when the tables lack them.
    /// </summary>
    public class MapMobBehaviorsEntries : ContentItem
    {
        public int id;
        public int map_mob_id;

        public int Id
        {
            get { return id; }
        }

        public string SpawnPoint { get; set; }

        public string SpawnRotation { get; set; }

        public Vector3 SpawnPosition
        {
            get { return Vector3Utils.SafeParse(SpawnPoint, ';'); }
        }

        public MapMobsEntries MapMob
        {
            get
            {
                MapMobsEntries mapMob;
                MobsContentMap.MapMobs.TryGetValue(map_mob_id, out mapMob);
                return mapMob;
            }
        }

        public MobsEntries Mob
        {
            get
            {
                MobsEntries mob = null;
                var mapMob = MapMob;
                if (mapMob != null)
                {
                    MobsContentMap.Mobs.TryGetValue(mapMob.mob_id, out mob);
                }
                return mob;
            }
        }

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            map_mob_id = TryGetInt("map_mob_id", 0);
            SpawnPoint = TryGetString("spawn_point", string.Empty);
            SpawnRotation = TryGetString("spawn_rotation", string.Empty);
            base.Deserialize();
        }
    }
}
