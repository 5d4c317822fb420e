using SolleTo.ContentConfigs;

namespace PurchasesModule
{
	/// <summary>
	/// A pack on offer: its content id and store product, with the price shown for it (the content's
	/// until the store gives its own).
	/// </summary>
	public class StoreInApp
	{
		public readonly int id;
		public readonly string inapp;
		public string price;
		public float priceFloat;

		public StoreInApp(InappsEntries entry)
		{
			id = entry.id;
			inapp = entry.inapp;
			priceFloat = entry.price;
			price = entry.price + " " + entry.currency;
		}
	}
}
