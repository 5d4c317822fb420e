using SolleTo.Content;

namespace SolleTo.Requirements
{
	/// <summary>
	/// Base row of a requirement table, keyed by its id.
	/// </summary>
	public class RequirementsEntries : ContentItem
	{
		public int id;

		public override void Deserialize()
		{
			id = TryGetInt("id", 0);
			intKey = id;
			base.Deserialize();
		}
	}
}
