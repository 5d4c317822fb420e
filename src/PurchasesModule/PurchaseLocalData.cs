namespace PurchasesModule
{
	/// <summary>
	/// The purchase the player asked for: the store product, and the pack and lot it stands for.
	/// </summary>
	public class PurchaseLocalData
	{
		public string inapp;
		public int inappId;
		public int lotId;
	}
}
