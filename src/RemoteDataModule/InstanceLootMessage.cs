namespace RemoteDataModule
{
	/// <summary>
	/// Loot a death leaves; no caller reads its values yet.
	/// </summary>
	public class InstanceLootMessage : RemoteMessage
	{
	}
}
