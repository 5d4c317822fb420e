/*
 * Spawns and despawns locally simulated mobs for the current map and tracks when dead ones may
 * come back. OnDataLoaded builds a dictionary of MobModel from the MobsContentMap behavior entries
 * on the location's map, then runs one tick at once. When at least one mob exists, it also
 * subscribes to per-second ticks and to mob death events. Each tick first releases death records
 * whose respawn delay has passed. It then compares each mob's distance from the player with the
 * mob view zone and sends in or out messages through the mobs client and the players connection. A
 * death stores a timestamp in the spawn holder keyed by behaviorId. Any mob whose behaviorId is
 * still a key there is not brought back in.
 */
using System.Collections.Generic;
using SolleTo.Infrastructure;
using SolleTo.Utils;
using MobsModule;
using MobsModule.Content;
using MobsModule.Online;
using PlayerModule;
using PlayerModule.MyPlayer;
using PrimePlayers;
using RemoteData;
using UnityEngine;

namespace MobsOfflineModule
{
    public class OfflineMobsManager : SharedObject
    {
        private LocationModel locationModel_;
        private IPlayersOnline tcpIp_;
        private IMobsClientOnline mobsClient_;
        private MobEntitiesHolder mobEntitiesHolder_;
        private TimeManager timeManager_;
        private MyPlayerModel myPlayerModel_;
        private MobsOfflineSpawnDataHolder spawnDataHolder_;
        /// <summary>
        /// Keyed by persid and filled only by CreateMobs, so it stays null until OnDataLoaded runs.
        /// </summary>
        private Dictionary<string, MobModel> mobs_;

        /// <summary>
        /// Read only in CreateMobs, so it must be set before OnDataLoaded to have any effect; when
        /// true, only map entries with Offline == 1 are created.
        /// </summary>
        public bool offlineMobsOnly;
        
        public OfflineMobsManager() { }

        /// <summary>
        /// Only resolves shared objects; spawnDataHolder_ and mobs_ are created later, in
        /// OnDataLoaded.
        /// </summary>
        public override void Init()
        {
            GetSharedObject(out locationModel_);
            GetSharedObject(out tcpIp_);
            GetSharedObject(out mobsClient_);
            GetSharedObject(out mobEntitiesHolder_);
            GetSharedObject(out timeManager_);
            GetSharedObject(out myPlayerModel_);
            
            myPlayerModel_.model.PositionChanged += HandlePositionChanged;
        }

        /// <summary>
        /// Runs on every position change until the player is more than 1 unit from Vector3.zero. It
        /// then unsubscribes itself and runs one tick right away, so nearby mobs are sent in
        /// without waiting for the next per-second tick.
        /// </summary>
        private void HandlePositionChanged()
        {
            if (Vector3.Distance(myPlayerModel_.model.Position, Vector3.zero) > 1f)
            {
                myPlayerModel_.model.PositionChanged -= HandlePositionChanged;
                HandleEachSecondTick();
            }

        }

        public override void OnDataLoaded()
        {
            spawnDataHolder_ = new MobsOfflineSpawnDataHolder();

            CreateMobs();

            // With no mobs on this map, no death or tick handlers are attached, and only the
            // direct tick below runs.
            if (mobs_.Count > 0)
            {
                mobEntitiesHolder_.MobDied += HandleMobDied;
                mobEntitiesHolder_.MobDeathConfirmed += HandleMobDeathConfirmed;
                timeManager_.EachSecondTick += HandleEachSecondTick;
            }

            // Runs one tick immediately, whatever the mob count, so spawns and visibility are
            // evaluated before the first timer tick.
            HandleEachSecondTick();
        }

        public override void Dispose()
        {
            // mobEntitiesHolder_ is set only in Init, so Dispose before Init skips everything;
            // removing a handler that was never added is a no-op for C# events.
            if (mobEntitiesHolder_ != null)
            {
                mobEntitiesHolder_.MobDied -= HandleMobDied;
                mobEntitiesHolder_.MobDeathConfirmed -= HandleMobDeathConfirmed;
                timeManager_.EachSecondTick -= HandleEachSecondTick;
                myPlayerModel_.model.PositionChanged -= HandlePositionChanged;
            }
        }

        private void HandleEachSecondTick()
        {
            UpdateMobsSpawns();
            UpdateMobsInOut();
        }

        /// <summary>
        /// Decides for each stored death record whether its mob may respawn. Records of mobs with
        /// Restorable == 0 are never released, and records whose mobId is missing from
        /// MobsContentMap.Mobs are released on the first tick. Example: RespawnTimeMin 300 and
        /// deathTime 1000 release the record once CurrentTimestamp reaches 1300.
        /// </summary>
        private void UpdateMobsSpawns()
        {
            List<SpawnMobDataInfo> relieseSpawns = null;

            foreach (var spawn in spawnDataHolder_.Spawns.Values)
            {
                var needResurrect = false;
                if (MobsContentMap.Mobs.TryGetValue(spawn.mobId, out var entry))
                {
                    if (entry.Restorable == 0)
                        continue;

                    needResurrect = (entry.RespawnTimeMin + spawn.deathTime) <= timeManager_.CurrentTimestamp;
                }
                else
                {
                    needResurrect = true;
                }

                if (needResurrect)
                {
                    // The list is allocated only when something is due. Records are removed after
                    // the loop in one call, rather than while Spawns.Values is being enumerated.
                    relieseSpawns ??= new List<SpawnMobDataInfo>();
                    relieseSpawns.Add(spawn);
                    Log.Info("Respawn priv mob: {0}", spawn.mobBehaviourId);
                }
            }
            
            if (relieseSpawns != null && relieseSpawns.Count > 0)
            {
                spawnDataHolder_.RemoveMobSpawns(relieseSpawns);
            }
        }

        /// <summary>
        /// Uses a band around mobViewZone so a player standing at the edge doesn't toggle a mob
        /// every tick. A mob already present as an entity goes out only when its current position
        /// is at least mobViewZone + 0.3 away. An absent mob comes in only when its spawn position
        /// is closer than mobViewZone − 0.3. Example: with a view zone of 50, a mob enters under
        /// 49.7 and leaves at 50.3 or more.
        /// </summary>
        private void UpdateMobsInOut()
        {
            List<MobModel> inList = null;
            List<MobModel> outList = null;

            foreach (var mob in mobs_.Values)
            {
                if (mobEntitiesHolder_.Entities.TryGetValue(mob.persid, out var mobObserver))
                {
                    if (!CheckMobPositionInViewZone(mobObserver.Model.Position, 0.3f))
                    {
                        outList ??= new List<MobModel>();
                        outList.Add(mob);
                    }
                }
                else
                {
                    // A dead mob stays out even inside the zone until UpdateMobsSpawns removes its
                    // behaviorId from Spawns.
                    if (CheckMobPositionInViewZone(mob.spawnPosition, -0.3f) && !spawnDataHolder_.Spawns.ContainsKey(mob.behaviorId))
                    {
                        inList ??= new List<MobModel>();
                        inList.Add(mob);
                    }
                }
            }

            if (inList != null)
                SendMobsIn(inList);

            if (outList != null)
                SendMobsOut(outList);
        }

        /// <summary>
        /// Each mob is announced twice: once on its own as a MobInMessage to the mobs client, and
        /// once inside a single PlayersUpdateMessage that carries all mobs from this call and is
        /// sent through tcpIp_.
        /// </summary>
        public void SendMobsIn(ICollection<MobModel> mobs)
        {
            var mobPlayers = new PlayersUpdateMessage();
            var list = new List<MobMessage>();
             
            foreach (var mob in mobs)
            {
                var mobMes = OfflineMobsUtils.GetMobMessage(mob);
                list.Add(mobMes);
                var mobInMes = new MobInMessage(mobMes);
                mobsClient_.InvokeIn(mobInMes);
            }
            
            mobPlayers.mobs = list.ToArray();
            // An empty array rather than null, because the update carries mobs only.
            mobPlayers.players = new PvpPlayerMessage[0];
            tcpIp_.InvokePlayersUpdate(mobPlayers);
        }

        private void SendMobsOut(ICollection<MobModel> mobs)
        {
            foreach (var mob in mobs)
            {
                var msg = new MobOutMessage(mob.persid);
                mobsClient_.InvokeOut(msg);
            }
        }

        /// <summary>
        /// Deaths of mobs not in mobs_ are ignored. For offline mobs, the death time is stored
        /// under behaviorId, which keeps UpdateMobsInOut from bringing the mob back until its
        /// respawn is due.
        /// </summary>
        private void HandleMobDied(MobObserver mobObserver)
        {

            if (mobs_.TryGetValue(mobObserver.Model.persId, out var mobModel))
            {
                spawnDataHolder_.SetMobDied(mobModel.behaviorId, mobModel.mobId, 
                    timeManager_.CurrentTimestamp);
            }
        }


        /// <summary>
        /// Sends the out message 5 seconds after confirmation. The lambda reads
        /// mobObserver.Model.persId when the timer fires, not when it is set.
        /// </summary>
        private void HandleMobDeathConfirmed(MobObserver mobObserver)
        {
            if (mobs_.TryGetValue(mobObserver.Model.persId, out var mobModel))
            {
                UnityTimerShortcut.SetTimer(() =>
                {
                    MobOut(mobObserver.Model.persId);
                }, 5f);
            }
        }

        private void MobOut(string persId)
        {
            var msg = new MobOutMessage(persId);
            mobsClient_.InvokeOut(msg);
        }
        
        /// <summary>
        /// Rebuilds mobs_ from scratch. persid combines mobId, mapMobId and behaviorId, and
        /// Dictionary.Add throws if two entries produce the same persid.
        /// </summary>
        private void CreateMobs()
        {
            mobs_ = new Dictionary<string, MobModel>();
            
            foreach (var mapMobData in MobsContentMap.MapMobBehaviors.Values)
            {
                if (mapMobData.MapMob == null)
                    continue;
                
                if (mapMobData.MapMob.MapId != locationModel_.MapId)
                    continue;

                if (offlineMobsOnly && mapMobData.MapMob.Offline != 1)
                    continue;
                
                var mob = OfflineMobsUtils.CreateMob(mapMobData.MapMob, mapMobData);
                mobs_.Add(mob.persid, mob);
            }
        }

        /// <summary>
        /// The comparison is strict, and a negative offset shrinks the zone while a positive one
        /// widens it.
        /// </summary>
        private bool CheckMobPositionInViewZone(Vector3 position, float offset)
        {
            return Vector3.Distance(myPlayerModel_.model.Position, position) <
                   MobsContentMap.MobSettings.mobViewZone + offset;
        }
    }
}
