namespace SolleTo.Content
{
	/// <summary>
	/// Catalogue entry for one exception code, keyed by its id.
	/// </summary>
	public class ExceptionsEntries : ContentItem
	{
		public int id;

		public override void Deserialize()
		{
			id = TryGetInt(SolleToContentKeys.id, 0);
			intKey = id;
			base.Deserialize();
		}
	}
}
