/*
 * Converts content entries into MobModel, and MobModel into a MobMessage, for offline mobs.
 * OfflineMobsManager calls CreateMob while building its mob list and GetMobMessage when sending
 * mobs in.
 */
using MobsModule;
using MobsModule.Content;
using MobsModule.Online;
using PlayerModule.MyPlayer;
using RemoteData;

namespace MobsOfflineModule
{
    public class OfflineMobsUtils
    {
        public static MobModel CreateMob(MapMobsEntries mapMobEntry, MapMobBehaviorsEntries behaviour)
        {
            // Requires MapMob.MobId to be a key in MobsContentMap.Mobs; unlike UpdateMobsSpawns,
            // there is no TryGetValue fallback here.
            var mob = MobsContentMap.Mobs[mapMobEntry.MobId];

            var model = new MobModel();
            model.mobId = mapMobEntry.MobId;
            model.mapMobId = mapMobEntry.Id;
            model.behaviorId = behaviour.Id;
            // Example: mobId 7, mapMobId 12 and behaviorId 3 give "mob7_inst12_beh3", which is
            // also the key in OfflineMobsManager.mobs_.
            model.persid = $"mob{model.mobId}_inst{model.mapMobId}_beh{model.behaviorId}";
            model.health = mob.HealthMax;
            model.armor = mob.ArmorMax;
            model.respawnTimeMin = mob.RespawnTimeMin;
            model.respawnTimeMax = mob.RespawnTimeMax;
            
            // Position and rotation come from ';'-separated strings in the behavior entry, for
            // example "1;2;3".
            model.spawnPosition = Vector3Utils.SafeParse(behaviour.SpawnPoint, ';');
            model.spawnRotation = Vector3Utils.SafeParse(behaviour.SpawnRotation, ';');
            
            return model;
        }
        
        /// <summary>
        /// Looks up MyPlayerModel from Shared on every call and makes the local player the owner.
        /// Position and rotation are the stored spawn values, not a live entity position.
        /// </summary>
        public static MobMessage GetMobMessage(MobModel mob)
        {
            Shared.Get(out MyPlayerModel myPlayerModel);
            
            var message = new MobMessage(mob.mobId)
            {
                offline = true,
                mobPersId = mob.persid,
                behaviorId = mob.behaviorId,
                mapMobId = mob.mapMobId,
                ownerId = myPlayerModel.model.persId,
                health = mob.health,
                p = new VectorMessage(mob.spawnPosition),
                r = new VectorMessage(mob.spawnRotation),
                immune = 1,
                armor = mob.armor,
            };
            
            return message;
        }
    }
}
