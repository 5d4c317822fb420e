/*
 * A shared registry of spawn point models keyed by spawn point id, with a dictionary that Init
 * creates empty. It also has an event that passes on requests to show why a spawn point is closed.
 */
using System;
using System.Collections.Generic;

namespace WorldMapModule
{
    public class SpawnModelsHolder : SharedObject
    {
        public Dictionary<int, SpawnPointModel> spawnModels;
        
        public override void Init()
        {
            spawnModels = new Dictionary<int, SpawnPointModel>();
        }
        
        public event Action<SpawnPointModel> OnClosedSpawnReason;
        
        public void ShowClosedSpawnReason(SpawnPointModel spawnPointModel)
        {
            OnClosedSpawnReason.SafeInvoke(spawnPointModel);
        }

        /// <summary>
        /// Returns null when the entry has a zero spawn point id or icon id, or when no model is
        /// registered for that id, which is logged.
        /// </summary>
        public SpawnPointModel GetSpawnPointModel(WorldMapObjectsEntries data)
        {
            if (data.map_spawn_point_id == 0)
                return null;
            
            if (data.icon_id == 0)
                return null;
            
            if (!spawnModels.TryGetValue(data.map_spawn_point_id, out var model))
            {
                Log.Info($"No spawn point found for spawnId:{data.map_spawn_point_id} worldMapId={data.id}");
                return null;
            }

            return model;
        }
    }
}
