using SolleTo.Content;

namespace InventoryModule
{
	/// <summary>
	/// A kind of artikul (the kind_id of an artikul); building_filter 1 shows it among the filters
	/// of building blocks.
	/// </summary>
	public class ArtikulKindsEntries : ContentItem
	{
		public int id;
		public string title;
		public int building_filter;

		public override void Deserialize()
		{
			id = TryGetInt("id", 0);
			intKey = id;
			title = TryGetString("title", string.Empty);
			building_filter = TryGetInt("building_filter", 0);
			base.Deserialize();
		}
	}
}
