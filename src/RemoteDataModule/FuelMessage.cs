namespace RemoteDataModule
{
	/// <summary>
	/// The fuel state an ad view gives; no caller reads its values yet.
	/// </summary>
	public class FuelMessage : RemoteMessage
	{
	}
}
