namespace PurchasesModule
{
	/// <summary>
	/// What a purchase gave the player.
	/// </summary>
	public enum PurchaseItemType
	{
		Skin
	}
}
