using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// Takes items out of the mailbox into the inventory, by mail id.
	/// </summary>
	public class MailStorageTakeItemsCommand : RemoteCommand
	{
		private readonly int[] itemIds_;

		public MailStorageTakeItemsCommand(int[] itemIds)
		{
			itemIds_ = itemIds;
			cmd = "mail_storage_take_items";
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteIntArray("item_ids", itemIds_);
			WriteString("cmd", cmd);
			return source;
		}

		public override string ToString()
		{
			return string.Format("MailStorageTakeItemsCommand: itemIds: {0};", string.Join(",", itemIds_));
		}
	}
}
