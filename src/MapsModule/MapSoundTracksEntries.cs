/*
 * A content row linking a map to a sound track; Deserialize reads each field by its key, uses 0
 * for missing values and keys the row by id.
 */
using SolleTo.Content;

namespace MapsModule
{
	public class MapSoundTracksEntries : ContentItem
	{
		public int id;
		public int map_id;
		public int sound_track_id;
		public MapSoundTracksEntries()
		{
			
		}
	
		public override void Deserialize()
		{
			// intKey copies id, and the fields are read before base.Deserialize runs.
			id = TryGetInt(MapsModuleContentKeys.id, 0);
			intKey = id;
			map_id = TryGetInt(MapsModuleContentKeys.map_id, 0);
			sound_track_id = TryGetInt(MapsModuleContentKeys.sound_track_id, 0);
			base.Deserialize();
		}
	}
}
