namespace RemoteDataModule
{
	/// <summary>
	/// Loot that a voxel edit produced; no caller reads its values yet.
	/// </summary>
	public class LootMessage : RemoteMessage
	{
	}
}
