namespace RemoteData
{
	/// <summary>
	/// The mail ids of the items taken out of the mailbox.
	/// </summary>
	public class MailStorageTakeItemsResponse : RemoteMessage
	{
		public int[] itemIds;

		public override void Deserialize()
		{
			itemIds = GetIntArray("item_ids", true);
		}

		public override string ToString()
		{
			return string.Format("MailStorageTakeItemsResponse: itemIds: {0};", itemIds == null ? "" : string.Join(",", itemIds));
		}
	}
}
