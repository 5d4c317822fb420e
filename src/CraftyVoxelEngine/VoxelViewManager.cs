using MapsModule;
using UnityEngine;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// Brings the current location's map into view: loads it into the engine and places the player
    /// at the location's spawn point. The level counts as loaded until the location is left.
    /// </summary>
    public class VoxelViewManager : SharedObject
    {
        private VoxelEngine engine_;
        private GameModel gameModel_;

        public override void OnDataLoaded()
        {
            GetSharedObject(out engine_);
            GetSharedObject(out gameModel_);
            var locationModel = GetSharedObject<LocationModel>();
            MapsEntries map;
            if (!MapsModuleContentMap.Maps.TryGetValue(locationModel.MapId, out map))
            {
                Exc.Report(ExcMap.CONTENT_MISSING_DATA, "Missing map", locationModel.MapId);
                return;
            }
            GetSharedObject<VoxelEngineBroadcaster>().currentMapFile = GetSharedObject<VoxelLoader>().LoadMap(map);

            MapSpawnPointsEntries spawnPoint;
            if (MapsModuleContentMap.MapSpawnPoints.TryGetValue(locationModel.SpawnPointId, out spawnPoint))
            {
                engine_.SetPosition(spawnPoint.Position);
                engine_.SetDirection(Vector3Utils.SafeParse(spawnPoint.rotation, ';').y);
                engine_.spawned = true;
            }
            engine_.Update();
            gameModel_.levelLoaded = true;
        }

        public override void Dispose()
        {
            if (gameModel_ != null)
            {
                gameModel_.levelLoaded = false;
            }
        }
    }
}
