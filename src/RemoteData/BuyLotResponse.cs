using SolleTo.Utils;

namespace RemoteData
{
	/// <summary>
	/// The reply to a purchase: the money it took or gave, and the items it put in the mailbox. A reply
	/// without them bought nothing.
	/// </summary>
	public class BuyLotResponse : RemoteMessage
	{
		public MoneyMessage[] moneyUpdate;
		public MailStorageItemMessage[] mailStorageItemUpdate;

		public override void Deserialize()
		{
			moneyUpdate = GetObjectArray<MoneyMessage>("money_update", true);
			mailStorageItemUpdate = GetObjectArray<MailStorageItemMessage>("mail_storage_item_update", true);
		}

		public override string ToString()
		{
			return string.Format("BuyLotResponse:\n moneyUpdate: {0}\n mailStorageItemUpdate: {1}",
				moneyUpdate.ArrayToString("\n\t"), mailStorageItemUpdate.ArrayToString("\n\t"));
		}
	}
}
