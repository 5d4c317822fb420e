namespace RemoteDataModule
{
	/// <summary>
	/// A consumable resource of the player, in the ready push; no caller reads its values yet.
	/// </summary>
	public class ConsumableResourceMessage : RemoteMessage
	{
	}
}
