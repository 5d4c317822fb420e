/*
 * Builds the hidden start-location node for a map spawn point and, from there, hands the search to
 * the provider registered for the target type.
 */
using System;
using MapsModule;
using UnityEngine;

namespace ObjectsFinderModule
{
    public class StartLocationFinderObjectsProvider : BaseFinderObjectsProvider
    {
        public StartLocationFinderObjectsProvider() {}

        public FinderObject GetNearestObject(int mapId, int spawnPointId, Vector3 position)
        {
            FinderObject finderObject = objectsProviderManager_.GetObjectFromPool(ObjectsFinderConstants.FinderObjectType.StartLocation, spawnPointId);
            finderObject.ObjectsProvider = this;
            finderObject.Position = position;
            finderObject.MapId = mapId;
            finderObject.Hidden = true;

            MapsEntries mapEntry;
            if (MapsModuleContentMap.Maps.TryGetValue(mapId, out mapEntry))
                finderObject.Cost = mapEntry.avg_level * objectsProviderManager_.CostData.locationLevel;

            return finderObject;
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, System.Action<FinderObject> iterator)
        {
            // An args.type with no registered provider yields nothing.
            IFinderObjectsProvider objectsProvider = objectsProviderManager_.Get(args.type);
            if (objectsProvider != null)
                objectsProvider.IterateSurround(args, baseObject, iterator);
        }
    }
}
