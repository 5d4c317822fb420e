namespace RemoteDataModule
{
	/// <summary>
	/// The damage data push of the combat messages; no caller reads its values yet.
	/// </summary>
	public class DamageDataMessage : RemoteMessage
	{
	}
}
