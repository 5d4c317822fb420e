/*
 * Offers the requested map zone as a goal object on the base object's map. On the current map it
 * uses the live zone and emits nothing while the player stands inside. Otherwise it targets the
 * zone point closest to the player and attaches the zone's bounds. On other maps it uses static
 * zone content, and only when the zone belongs to that map.
 */
using System;
using MapZonesModule;
using MapsModule;
using PlayerModule.MyPlayer;
using UnityEngine;

namespace ObjectsFinderModule
{
    public class MapZoneFinderObjectsProvider : BaseFinderObjectsProvider
    {
        private readonly MyPlayerModel myPlayerModel_;
        private readonly MapZonesManager mapZonesManager_;
        
        public MapZoneFinderObjectsProvider()
        {
            Shared.Get(out myPlayerModel_);
            Shared.Get(out mapZonesManager_);
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator)
        {
            var mapId = baseObject.MapId;
            
            if (mapId == locationModel_.MapId) // Текущая карта
            {
                var mapZoneObject = mapZonesManager_.GetMapZone(args.id);
                if (mapZoneObject != null)
                {
                    var playerPos = myPlayerModel_.model.Position;
                    if (!mapZoneObject.View.IsPointInside(playerPos))
                    {
                        // The target is the zone point nearest the player, so distance is measured
                        // to the zone's edge rather than its middle.
                        var zonePosition = mapZoneObject.View.ClosestPoint(playerPos);
                        var finder = GetFinderObject(mapZoneObject.View.Data, zonePosition);
                        finder.Bounds = mapZoneObject.View.Bounds;
                        iterator.SafeInvoke(finder);
                    }
                }
            }
            else
            {
                if (MapsModuleContentMap.MapZones.TryGetValue(args.id, out var entry) && entry.map_id == mapId)
                {
                    // Position is parsed from the zone_position text split on ';'; no bounds are
                    // set on this path.
                    var finder = GetFinderObject(entry, Vector3Utils.SafeParse(entry.zone_position, ';'));
                    iterator.SafeInvoke(finder);
                }
            }
        }

        protected FinderObject GetFinderObject(MapZonesEntries entry, Vector3 position)
        {
            var finder = objectsProviderManager_.GetObjectFromPool(FinderObject.MapZoneType, entry.id);
            finder.MapId = entry.map_id;
            finder.Position = position;
            finder.CanGoalObject = true;
            return finder;
        }
    }
}
