/*
 * Offers island buildings as goal objects and provides the building walk reused by the artikul
 * building provider. Expansion happens only from objects on the island map. IterateBuildings
 * prefers the live IslandController's buildings at their terminal positions. When no controller is
 * registered, it falls back to static building content at stored positions. Each building passes
 * through the virtual IterateBuilding, which subclasses override to filter.
 */
using System;
using BuildingsModule;
using IslandModule;
using MapsModule;
using UnityEngine;

namespace ObjectsFinderModule
{
    public class BuildingFinderObjectsProvider : BaseFinderObjectsProvider
    {
        /// <summary>
        /// Read once at construction; every building object gets this map id.
        /// </summary>
        protected readonly MapsEntries islandMap_;
        
        public BuildingFinderObjectsProvider()
        {
            islandMap_ = MapUtils.GetIslandMap();
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator)
        {
            if (baseObject.MapId != islandMap_.id) return;
            
            // The requested object id doubles as the building id filter.
            IterateBuildings(args, args.id, iterator);
        }

        protected void IterateBuildings(FinderObjectArgs args, int buildingId, Action<FinderObject> iterator)
        {
            IslandController controller;
            Shared.TryGet(out controller);
            if (controller != null)
            {
                foreach (var building in controller.Buildings)
                {
                    // A positive id keeps only that building; 0 or below lets every building
                    // through.
                    if (buildingId > 0 && buildingId != building.Data.id) continue;
                    IterateBuilding(args, building.Data, building.TerminalPosition, iterator);
                }
            }
            else
            {

                foreach (var buildingPair in BuildingsContentMap.Buildings)
                {
                    var building = buildingPair.Value;
                    if (buildingId > 0 && buildingId != building.id) continue;

                    IterateBuilding(args, building, building.Position, iterator);
                }
            }
        }

        protected virtual void IterateBuilding(FinderObjectArgs args, BuildingsEntries building, Vector3 buildingPosition, Action<FinderObject> iterator)
        {
            var finderObject = GetFinderObject(building, buildingPosition);
            iterator.SafeInvoke(finderObject);
        }
        
        protected FinderObject GetFinderObject(BuildingsEntries entry, Vector3 position)
        {
            var finder = objectsProviderManager_.GetObjectFromPool(FinderObject.BuildingType, entry.id);
            finder.MapId = islandMap_.id;
            finder.Position = position;
            finder.CanGoalObject = true;
            return finder;
        }
    }
}
