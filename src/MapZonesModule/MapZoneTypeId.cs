/*
 * Holds the zone type id that gets a collider in MapZonesManager.AddZone; it equals
 * MapZonesTypes.Exit.
 */
namespace MapZonesModule
{
	public class MapZoneTypeId
	{
		public MapZoneTypeId()
		{
			
		}
		
		public static int TRANSITION = 1;
	}
}
