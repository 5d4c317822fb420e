namespace RemoteDataModule
{
	/// <summary>
	/// Damage a player took, pushed by the server; no caller reads its values yet.
	/// </summary>
	public class PlayerDamageMessage : RemoteMessage
	{
	}
}
