namespace RemoteDataModule
{
	/// <summary>
	/// The craft state an ad reward changes; no caller reads its values yet.
	/// </summary>
	public class CraftMessage : RemoteMessage
	{
	}
}
