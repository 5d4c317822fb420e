namespace RemoteDataModule
{
	/// <summary>
	/// A projectile hit of another player; no caller reads its values yet.
	/// </summary>
	public class PlayerProjectileHitMessage : RemoteMessage
	{
	}
}
