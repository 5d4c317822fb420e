namespace InventoryModule
{
	/// <summary>
	/// An artikul a bonus can give: how many, and the chance of it.
	/// </summary>
	public class BonusArtikul
	{
		public ArtikulsEntries entry;
		public int count;
		public float prob;
	}
}
