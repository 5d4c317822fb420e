/*
 * Serializable containers for mob death records: a version plus an array of entries, each holding
 * the mob id, behaviour id and the timestamp of death.
 */
using System;

namespace MobsOfflineModule
{
    [Serializable]
    public class SpawnMobsData
    {
        public int version;
        public SpawnMobDataInfo[] spawnInfos;

        public SpawnMobsData()
        {
        }
    }

    [Serializable]
    public class SpawnMobDataInfo
    {
        public int mobId;
        public int mobBehaviourId;
        public int deathTime;

        public SpawnMobDataInfo()
        {
        }
    }
}
