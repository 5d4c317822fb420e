/*
 * Produces world map points: the player's own position on the world map and, from it, every
 * visible spawn point. A point with object id 0 stands for the player and leads to all spawn
 * points. A point with a nonzero id is a spawn point and leads to the hidden start-location node
 * for that spawn point, so a search runs from button to player point to spawn points to start
 * location.
 */
using System;
using System.Collections.Generic;
using MapsModule;
using MobsModule;
using PlayerModule;
using UnityEngine;
using WorldMapModule;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace ObjectsFinderModule
{
    public class WorldMapFinderObjectsProvider : BaseFinderObjectsProvider
    {
        private readonly SpawnModelsHolder spawnModelsHolder_;
        private readonly MyPlayer.MyPlayerModel myPlayerModel_;

        public WorldMapFinderObjectsProvider()
        {
            Shared.Get(out spawnModelsHolder_);
            Shared.Get(out myPlayerModel_);
        }

        public FinderObject GetNearestObject()
        {
            MapsEntries mapEntry;
            // Without a content entry or spawn points for the loaded map there is no player point,
            // and null is returned.
            if (!MapsModuleContentMap.Maps.TryGetValue(locationModel_.MapId, out mapEntry) || mapEntry.mapSpawnPoints == null)
                return null;

            WorldMapModule.LocationMapsEntries locationMapEntry;
            // If the location map id is unknown, TryGetValue leaves locationMapEntry null and it
            // is passed on as null.
            WorldMapContentMap.LocationMaps.TryGetValue(mapEntry.location_map_id, out locationMapEntry);
            Vector2 imagePos = WorldMapUtils.ConvertPlayerToMapCoordinates(myPlayerModel_.model.Position, mapEntry, locationMapEntry);

            // Id 0 marks this as the player's point, and IterateSurround uses that id to pick its
            // branch.
            FinderObject worldMapObject = objectsProviderManager_.GetObjectFromPool(ObjectsFinderConstants.FinderObjectType.WorldMapPoint, 0);
            worldMapObject.MapId = locationModel_.MapId;
            worldMapObject.ObjectsProvider = this;
            worldMapObject.Position = imagePos;
            worldMapObject.Hidden = true;
            return worldMapObject;
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, System.Action<FinderObject> iterator)
        {
            if (baseObject.ObjectId != 0)
            {
                var provider = objectsProviderManager_.Get<StartLocationFinderObjectsProvider>();
                // The spawn point is looked up with the indexer, so its id must be present in
                // content.
                MapSpawnPointsEntries entry = MapsModuleContentMap.MapSpawnPoints[baseObject.ObjectId];
                FinderObject finderObject = provider.GetNearestObject(baseObject.MapId, entry.id, entry.Position);
                iterator.SafeInvoke(finderObject);
                return;
            }

            foreach (KeyValuePair<int, SpawnPointModel> pair in spawnModelsHolder_.spawnModels)
            {
                SpawnPointModel model = pair.Value;
                WorldMapObjectsEntries worldMapObject = model.Entry.WorldMapObject;
                // Spawn models without a world map object, or marked admin_only, are skipped.
                if (worldMapObject == null || worldMapObject.admin_only > 0)
                    continue;

                FinderObject finderObject = objectsProviderManager_.GetObjectFromPool(ObjectsFinderConstants.FinderObjectType.WorldMapPoint, model.Entry.id);
                finderObject.MapId = model.Entry.map_id;
                finderObject.ObjectsProvider = this;
                finderObject.Position = worldMapObject.Position;
                // Unopened locations cost closedLocation, and opened ones cost 0.
                finderObject.Cost = !model.Opened ? objectsProviderManager_.CostData.closedLocation : 0;
                iterator.SafeInvoke(finderObject);
            }
        }
    }
}
