namespace PurchasesModule
{
	/// <summary>
	/// A product's price as the store gives it: the number and the text to show.
	/// </summary>
	public class PurchasePrice
	{
		public float actualPrice;
		public string localizedPrice;
	}
}
