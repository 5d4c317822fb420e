using UnityEngine;

namespace MobsOfflineModule
{
    /// <summary>
    /// A mob the offline mobs make from a map mob behaviour: its ids, its health and where it spawns.
    /// </summary>
    public class MobModel
    {
        public string persid;
        public int mobId;
        public int mapMobId;
        public int behaviorId;
        public int health;
        public int armor;
        public int respawnTimeMin;
        public int respawnTimeMax;
        public Vector3 spawnPosition;
        public Vector3 spawnRotation;
    }
}
