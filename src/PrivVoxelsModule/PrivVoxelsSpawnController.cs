/*
 * Keeps destroyed private-location voxels in a timed respawn list and puts them back in the voxel
 * engine once their delay has passed. Init fetches the shared objects, and OnDataLoaded picks the
 * respawn delay and hooks the per-second tick. A sync response or a direct call then runs
 * OnVoxelsLoaded. That call either clears every lootable voxel, or empties the voxels still
 * waiting and drops those already due. Until OnVoxelsLoaded has run, the tick does nothing. After
 * that, each tick removes due entries from the holder and resets their engine diff.
 */
using System.Collections.Generic;
using SolleTo.Infrastructure;
using CraftyVoxelEngine;
using CraftyVoxelEngine.Content;
using MapsModule;
using RemoteDataModule;
using UnityEngine;

namespace PrivVoxelsModule
{
    public class PrivVoxelsSpawnController : SharedObject
    {
        private PrivVoxelsSpawnDataHolder privVoxelsSpawnDataHolder_;
        private TimeManager              timeManager_;
        private VoxelEngine              voxelEngine_;
        private LocationModel            locationModel_;
        private LootableVoxelsGetter     voxelsGetter_;
        /// <summary>
        /// Set only by OnVoxelsLoaded, and checked by HandleEachSecondTick so restoring does not
        /// start before the spawn list has been applied to the engine.
        /// </summary>
        private bool                     voxelsReady_;
        /// <summary>
        /// Delay in the units of TimeManager.CurrentTimestamp. In CheckIsReadyToRestore a voxel's
        /// own MapRestoreTimeout overrides it.
        /// </summary>
        private int                      voxelRespawnTime_;
        
        public override void Init()
        {
            GetSharedObject(out locationModel_);
            GetSharedObject(out voxelEngine_);
            GetSharedObject(out timeManager_);
            GetSharedObject(out privVoxelsSpawnDataHolder_);
        }

        public override void OnDataLoaded()
        {
            // The global delay is used unless the current map's VoxelRestoreTimeout is above zero.
            // A zero value or a missing map entry keeps the global one.
            voxelRespawnTime_ = VoxelContentMap.VoxelsSettings.voxelRespawnDelay;
            MapsEntries mapsEntries;
            if (MapsModuleContentMap.Maps.TryGetValue(locationModel_.MapId, out mapsEntries))
            {
                if (mapsEntries.VoxelRestoreTimeout > 0)
                {
                    voxelRespawnTime_ = mapsEntries.VoxelRestoreTimeout;
                }
            }
            
            // Removed again in Dispose. The handler returns at once until voxelsReady_ is set.
            timeManager_.EachSecondTick += HandleEachSecondTick;
        }

        public void PrivVoxelsSyncReceived(PrivSyncVoxelsResponse response)
        {
            // A null list leaves the stored spawns untouched and does not mark voxels ready. An
            // empty list clears them, saves and carries on.
            if (response.voxelList != null)
            {
                // The received list replaces the local one instead of being merged into it.
                privVoxelsSpawnDataHolder_.Spawns.Clear();
                foreach (var item in response.voxelList)
                {
                    var info = new VoxelSpawnInfo();
                    info.voxelId = item.voxelId;
                    info.voxelKey = new VoxelKey(item.x, item.y, item.z);
                    info.destroyTime = item.destroyTime;
                    privVoxelsSpawnDataHolder_.Spawns.Add(info);
                }
                privVoxelsSpawnDataHolder_.Save();
                OnVoxelsLoaded();
            }
        }

        public void OnVoxelsLoaded()
        {
            // Clear-all path: the getter reports lootable voxels through GotLootableVoxels, and
            // ClearAllLootableVoxels empties each one and records it as destroyed.
            if (privVoxelsSpawnDataHolder_.ClearAllRequired)
            {
                Log.Info("PrivVoxelsSpawn: ClearAll Started");
                // Kept in a field so Dispose can unsubscribe from it.
                voxelsGetter_ = new LootableVoxelsGetter();
                voxelsGetter_.GotLootableVoxels += ClearAllLootableVoxels;
                voxelsGetter_.GetAllLootableVoxels();
            }
            else
            {
                var toRestore = new List<VoxelSpawnInfo>();
                var restoring = new List<VoxelSpawnInfo>();
                // Each entry goes to exactly one list. For example, with a delay of 300, a
                // destroyTime of 1000 and a current time of 1200, 1300 > 1200, so the voxel is not
                // due and is emptied in the engine below.
                foreach (var item in privVoxelsSpawnDataHolder_.Spawns)
                {
                    if (CheckIsReadyToRestore(item.voxelId, item.destroyTime))
                    {
                        toRestore.Add(item);
                    }
                    else
                    {
                        restoring.Add(item);
                    }
                }
                
                // Saves the holder once, and only if any entry was due.
                privVoxelsSpawnDataHolder_.RemoveVoxelSpawns(toRestore);
                if (restoring.Count > 0)
                {
                    var restoreList = new List<KeyedVoxel>();
                    foreach (var item in restoring)
                    {
                        // Built with both extra arguments 0, the same form ClearAllLootableVoxels
                        // passes for voxels that are to stay missing.
                        var voxel = new KeyedVoxel(item.voxelKey, 0, 0);
                        restoreList.Add(voxel);
                    }
                    voxelEngine_.voxelActions.SetMultypleVoxels(restoreList.ToArray());
                }
            }
            // Set on both paths, so ticks start even while a clear-all is still waiting for its
            // voxel list.
            voxelsReady_ = true;
        }

        /// <summary>
        /// Each voxel is emptied and stamped with the current time, with no save per item. The one
        /// save comes from SetClearAfterRestored(false), which also resets the flag so the next
        /// load takes the normal path.
        /// </summary>
        private void ClearAllLootableVoxels(Dictionary<VoxelKey, int> voxels)
        {
            var list = new List<KeyedVoxel>();
            foreach (var item in voxels)
            {
                var voxel = new KeyedVoxel(item.Key, 0, 0);
                list.Add(voxel);
                SetVoxelDestroyed(item.Key, item.Value, false);
            }
            voxelEngine_.voxelActions.SetMultypleVoxels(list.ToArray());
            privVoxelsSpawnDataHolder_.SetClearAfterRestored(false);
            Log.Info("PrivVoxelsSpawn: ClearAll Completed");
        }

        /// <summary>
        /// Due entries are collected first and removed afterwards, so Spawns is not changed while
        /// it is being enumerated.
        /// </summary>
        private void HandleEachSecondTick()
        {
            if (!voxelsReady_)
                return;
            var toRestore = new List<VoxelSpawnInfo>();
            foreach (var item in privVoxelsSpawnDataHolder_.Spawns)
            {
                if (CheckIsReadyToRestore(item.voxelId, item.destroyTime))
                {
                    toRestore.Add(item);
                }
            }
            privVoxelsSpawnDataHolder_.RemoveVoxelSpawns(toRestore);
            foreach (var item in toRestore)
            {
                voxelEngine_.voxelActions.ResetSingleDiff(item.voxelKey);            
            }
        }

        /// <summary>
        /// Stamps the destruction with the current timestamp. With save false the caller must save
        /// later, as ClearAllLootableVoxels does.
        /// </summary>
        public void SetVoxelDestroyed(VoxelKey globalKey, int voxelId, bool save)
        {
            privVoxelsSpawnDataHolder_.SetVoxelDestroyed(voxelId, globalKey, timeManager_.CurrentTimestamp, save);
        }

        /// <summary>
        /// Example: with no overrides and a delay of 60, a voxel destroyed at 1000 becomes due once
        /// the timestamp reaches 1060. An entry with Restorable 0 never becomes due and stays in
        /// the list. An unknown id is reported under code 3401 but still uses the default delay.
        /// </summary>
        private bool CheckIsReadyToRestore(int voxelId, int destroyTime)
        {
            var respawnDelay = voxelRespawnTime_ ;
            VoxelsEntries voxelEntry;
            if (VoxelContentMap.Voxels.TryGetValue(voxelId, out voxelEntry))
            {
                if (voxelEntry.Restorable == 0)
                {
                    return false;
                }
                if (voxelEntry.MapRestoreTimeout > 0)
                {
                    respawnDelay = voxelEntry.MapRestoreTimeout;
                }
            }
            else
            {
                Exc.Report(3401, "Voxel is missing:" + voxelId);
            }
            return respawnDelay + destroyTime <= timeManager_.CurrentTimestamp;
        }

        /// <summary>
        /// Both checks let Dispose run even if Init never ran or the clear-all path was never
        /// taken.
        /// </summary>
        public override void Dispose()
        {
            if (timeManager_ != null)
            {
                timeManager_.EachSecondTick -= HandleEachSecondTick;
            }

            if (voxelsGetter_ != null)
            {
                voxelsGetter_.GotLootableVoxels -= ClearAllLootableVoxels;
            }
        }
    }
}
