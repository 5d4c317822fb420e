/*
 * A content row describing one zone type: id, title, description and color, each read by key, with
 * strings defaulting to empty.
 */
using SolleTo.Content;

namespace MapsModule
{
	public class MapZoneTypesEntries : ContentItem
	{
		public int id;
		public string title;
		public string description;
		public string color;
		public MapZoneTypesEntries()
		{
			
		}
	
		public override void Deserialize()
		{
			id = TryGetInt(MapsModuleContentKeys.id, 0);
			intKey = id;
			title = TryGetString(MapsModuleContentKeys.title, string.Empty);
			description = TryGetString(MapsModuleContentKeys.description, string.Empty);
			// MapZoneDebugView passes this string to ColorUtils.HexToColor to tint debug objects;
			// an absent value gives an empty string.
			color = TryGetString(MapsModuleContentKeys.color, string.Empty);
			base.Deserialize();
		}
	}
}
