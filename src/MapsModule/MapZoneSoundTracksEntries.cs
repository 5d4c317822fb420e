/*
 * A content row tying a map zone to a sound track with an integer mute value; each field is read
 * by key, and missing ones become 0.
 */
using SolleTo.Content;

namespace MapsModule
{
	public class MapZoneSoundTracksEntries : ContentItem
	{
		public int id;
		public int map_zone_id;
		public int sound_track_id;
		public int mute;
		public MapZoneSoundTracksEntries()
		{
			
		}
	
		public override void Deserialize()
		{
			id = TryGetInt(MapsModuleContentKeys.id, 0);
			// The row is keyed by id, the same as the other entry classes.
			intKey = id;
			map_zone_id = TryGetInt(MapsModuleContentKeys.map_zone_id, 0);
			sound_track_id = TryGetInt(MapsModuleContentKeys.sound_track_id, 0);
			mute = TryGetInt(MapsModuleContentKeys.mute, 0);
			base.Deserialize();
		}
	}
}
