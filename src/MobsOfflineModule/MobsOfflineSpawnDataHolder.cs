using System.Collections.Generic;

namespace MobsOfflineModule
{
    /// <summary>
    /// The spawns blocked by a death, by behaviour id, until the offline mobs release them.
    /// </summary>
    public class MobsOfflineSpawnDataHolder
    {
        public readonly Dictionary<int, SpawnMobDataInfo> Spawns = new Dictionary<int, SpawnMobDataInfo>();

        public void SetMobDied(int behaviorId, int mobId, int deathTime)
        {
            Spawns[behaviorId] = new SpawnMobDataInfo { mobId = mobId, mobBehaviourId = behaviorId, deathTime = deathTime };
        }

        public void RemoveMobSpawns(List<SpawnMobDataInfo> spawns)
        {
            foreach (var spawn in spawns)
            {
                Spawns.Remove(spawn.mobBehaviourId);
            }
        }
    }
}
