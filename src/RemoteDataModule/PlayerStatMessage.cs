namespace RemoteDataModule
{
	/// <summary>
	/// A player stat an ad reward changes; no caller reads its values yet.
	/// </summary>
	public class PlayerStatMessage : RemoteMessage
	{
	}
}
