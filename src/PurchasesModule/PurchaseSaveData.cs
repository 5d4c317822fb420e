namespace PurchasesModule
{
	/// <summary>
	/// A store purchase as the server checks it: the receipt (purchaseData and its signature), the
	/// order, the pack and the lot it was bought for.
	/// </summary>
	public class PurchaseSaveData
	{
		public string pf;
		public string orderId;
		public string inapp;
		public string currency;
		public double price;
		public int lotId;
		public int inappId;
		public string signature;
		public string purchaseData;

		public PurchaseSaveData()
		{
		}

		public PurchaseSaveData(string pf, string orderId, string inapp, string currency, double price, int lotId,
			string signature, string purchaseData)
		{
			this.pf = pf;
			this.orderId = orderId;
			this.inapp = inapp;
			this.currency = currency;
			this.price = price;
			this.lotId = lotId;
			this.signature = signature;
			this.purchaseData = purchaseData;
		}
	}
}
