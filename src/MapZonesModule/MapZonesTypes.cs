/*
 * Integer ids for zone types, compared with MapZone.type and the content's zone_type_id.
 */
namespace MapZonesModule
{
	public class MapZonesTypes
	{
		public const int Exit = 1;
		public const int Ambient = 3;
		public const int Alert = 4;
		public const int ForbidVoxelInteraction = 5;
		public const int PvpForbidden = 6;
		public const int PvpAllowd = 7;
		public MapZonesTypes()
		{
			
		}
	}
}
