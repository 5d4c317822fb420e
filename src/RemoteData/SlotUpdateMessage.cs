namespace RemoteData
{
	/// <summary>
	/// An inventory slot changed by a reply; no caller reads its values yet.
	/// </summary>
	public class SlotUpdateMessage : RemoteMessage
	{
	}
}
