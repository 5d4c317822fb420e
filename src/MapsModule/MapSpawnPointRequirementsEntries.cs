/*
 * A content row holding one requirement for a spawn point, with its id, key, two values, a sort
 * value and a description. Deserialize reads each field by its key from MapsModuleContentKeys and
 * keys the row by id.
 */
using SolleTo.Content;

namespace MapsModule
{
	public class MapSpawnPointRequirementsEntries : ContentItem
	{
		public int id;
		public int spawn_point_id;
		public string requirement_id;
		public int key1;
		public float value;
		public float value2;
		public float sort_val;
		public string description;
		public MapSpawnPointRequirementsEntries()
		{
			
		}
	
		public override void Deserialize()
		{
			id = TryGetInt(MapsModuleContentKeys.id, 0);
			intKey = id;
			spawn_point_id = TryGetInt(MapsModuleContentKeys.spawn_point_id, 0);
			// Missing strings default to empty and missing numbers to 0, and every field is read
			// before base.Deserialize runs.
			requirement_id = TryGetString(MapsModuleContentKeys.requirement_id, string.Empty);
			key1 = TryGetInt(MapsModuleContentKeys.key1, 0);
			value = TryGetFloat(MapsModuleContentKeys.value, 0F);
			value2 = TryGetFloat(MapsModuleContentKeys.value2, 0F);
			sort_val = TryGetFloat(MapsModuleContentKeys.sort_val, 0F);
			description = TryGetString(MapsModuleContentKeys.description, string.Empty);
			base.Deserialize();
		}
	}
}
