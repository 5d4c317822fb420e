using RelocationModule;

namespace RemoteData
{
	/// <summary>
	/// The reply to going on by car: the trip as it stands, none where it was refused.
	/// </summary>
	public class ContinueMoveByCarResponse : RemoteMessage
	{
		public LocationMessage location;

		public override void Deserialize()
		{
			location = GetObject<LocationMessage>("location", true);
		}
	}
}
