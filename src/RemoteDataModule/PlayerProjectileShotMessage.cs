namespace RemoteDataModule
{
	/// <summary>
	/// A projectile another player shot; no caller reads its values yet.
	/// </summary>
	public class PlayerProjectileShotMessage : RemoteMessage
	{
	}
}
