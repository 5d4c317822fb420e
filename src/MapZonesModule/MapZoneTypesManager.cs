/*
 * Maps zone type ids to MapZone subclasses and builds a zone for an id, falling back to plain
 * MapZone for ids that are not registered. The id is written into the new zone after construction.
 */
using System;
using System.Collections.Generic;

namespace MapZonesModule
{
	public class MapZoneTypesManager : SharedObject
	{		
		Dictionary<int, Type> mapZoneTypes_ = new Dictionary<int, Type>();
		
		public MapZoneTypesManager()
		{
			
		}

		public void AddMapZoneType(int typeId, Type type)
		{
			// The first registration for an id wins; a repeated id is ignored, not thrown on.
			if(mapZoneTypes_.ContainsKey(typeId))
			{
				return;
			}
			mapZoneTypes_.Add(typeId, type);
		}
		
		public MapZone CreateZone(int zoneType)
		{
			MapZone result;
			if (!mapZoneTypes_.ContainsKey(zoneType))
			{
				result = new MapZone();
			}
			else
			{
				// The registered type needs a public parameterless constructor and must derive
				// from MapZone, or creation or the cast throws.
				result = (MapZone)Activator.CreateInstance(mapZoneTypes_[zoneType]);
			}
			result.type = zoneType;
			return result;
		}

		public override void Init()
		{
			AddMapZoneType(MapZonesTypes.Alert, typeof(WarningMapZone));
			AddMapZoneType(MapZonesTypes.ForbidVoxelInteraction, typeof(ForbidVoxelInteractionZone));
			// Both PvP ids build the same class; the stored type field tells them apart.
			AddMapZoneType(MapZonesTypes.PvpAllowd, typeof(PvpStatusZone));
			AddMapZoneType(MapZonesTypes.PvpForbidden, typeof(PvpStatusZone));
		}
	}
}
