namespace PurchasesModule
{
	/// <summary>
	/// Registers real-money purchases: the app store's client as the purchases service, and the
	/// manager over it.
	/// </summary>
	public class PurchasesModuleController
	{
		public static void InitModule(int layer)
		{
			Shared.AddAlias<UnityPurchasesService, IPurchasesService>(layer);
			Shared.Add<PurchasesManager>(layer);
		}
	}
}
