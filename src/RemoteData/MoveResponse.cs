using RelocationModule;

namespace RemoteData
{
	/// <summary>
	/// The reply to a move: where the player is now, none where the trip was refused.
	/// </summary>
	public class MoveResponse : RemoteMessage
	{
		public LocationMessage location;

		public override void Deserialize()
		{
			location = GetObject<LocationMessage>("location", true);
		}
	}
}
