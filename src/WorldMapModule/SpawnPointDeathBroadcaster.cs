/*
 * Moves the voxel engine to the nearest opened spawn point on the current map whenever the local
 * player dies. Init resolves the shared engine, player, spawn holder and location objects and
 * subscribes to the player's Died event. Dispose removes that subscription, so Init must have run
 * first. The death handler defers PreSpawn, which filters the spawn points, sorts them by distance
 * and writes position and facing to the engine.
 */
using System.Collections.Generic;
using SolleTo.Infrastructure;
using CraftyVoxelEngine;
using MapsModule;
using PlayerModule.MyPlayer;
using UnityEngine;

namespace WorldMapModule
{
    public class SpawnPointDeathBroadcaster : SharedObject
    {
        private VoxelEngine voxelEngine_;
        private MyPlayerModel myPlayerModel_;
        private SpawnModelsHolder spawnHolder_;
        private LocationModel locationModel_;

        public override void Init()
        {
            GetSharedObject(out voxelEngine_);
            GetSharedObject(out myPlayerModel_);
            GetSharedObject(out spawnHolder_);
            GetSharedObject(out locationModel_);
            myPlayerModel_.model.Died += HandlePlayerDied;
        }

        public override void Dispose()
        {
            myPlayerModel_.model.Died -= HandlePlayerDied;
        }

        private void HandlePlayerDied()
        {
            // Two frames after the death; OnNextUpdate calls its action once.
            UnityEvent.OnNextUpdate(PreSpawn, 2);
        }

        private void PreSpawn()
        {
            // This is cleared first so that, when no spawn point qualifies, the engine stays
            // marked as not spawned and its position is not changed.
            voxelEngine_.spawned = false;

            var activeSpawns = new List<SpawnPointModel>();
            foreach (var spawnModel in spawnHolder_.spawnModels.Values)
            {
                if (spawnModel.Opened && spawnModel.Entry.map_id == locationModel_.MapId)
                {
                    activeSpawns.Add(spawnModel);
                }
            }

            if (activeSpawns.Count > 0)
            {
                // This sorts by ascending distance from the player's position at the time PreSpawn
                // runs. For example, points 12 and 5 units away sort to 5 first, so index 0 is the
                // nearest.
                activeSpawns.Sort((a, b) => GetSpawnDistance(a).CompareTo(GetSpawnDistance(b)));

                voxelEngine_.spawned = true;
                voxelEngine_.SetPosition(activeSpawns[0].position);
                // Only the Y component of the stored rotation is used as the direction.
                voxelEngine_.SetDirection(activeSpawns[0].rotation.y);
            }
        }

        private float GetSpawnDistance(SpawnPointModel spawnPointModel)
        {
            return Vector3.Distance(spawnPointModel.position, myPlayerModel_.model.Position);
        }
    }
}
