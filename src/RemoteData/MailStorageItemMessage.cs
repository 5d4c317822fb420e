namespace RemoteData
{
	/// <summary>
	/// An item waiting in the player's mailbox: its mail id (intId), the artikul, how many and when it
	/// came.
	/// </summary>
	public class MailStorageItemMessage : RemoteMessage
	{
		public int itemId;
		public int objectId;
		public int value;
		public int ctime;

		public override void Deserialize()
		{
			itemId = GetInt("item_id");
			intId = itemId;
			objectId = GetInt("object_id");
			value = GetInt("value");
			ctime = GetInt("ctime", true);
		}

		public override string ToString()
		{
			return string.Format("MailStorageItemMessage: itemId: {0}; objectId: {1}; value: {2}; ctime: {3};", itemId, objectId, value, ctime);
		}
	}
}
