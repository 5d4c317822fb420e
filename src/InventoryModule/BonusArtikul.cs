namespace InventoryModule
{
	/// <summary>
	/// An artikul a bonus can give: how many, and the chance of it, with the bonus item that gives it.
	/// </summary>
	public class BonusArtikul
	{
		public BonusItemsEntries bonusItem;
		public ArtikulsEntries entry;
		public int count;
		public float prob;
	}
}
