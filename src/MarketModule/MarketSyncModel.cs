/*
 * Keeps the mailbox items and store discounts in dictionaries keyed by int. Sync reads the full
 * lists under the "player" node and always raises Synchronized afterwards. Update reads the update
 * keys from a pushed message and raises a change event for each entry it reads.
 */
using System;
using System.Collections.Generic;
using NativeAmf;
using RemoteData;
using SolleTo.Utils;

namespace MarketModule
{
	/// <summary>
	/// The player's mailbox (player.mail_storage_item) and the timed sales (player.store_discount) from
	/// the sync, by id; later messages add or change them under mail_storage_item_update and
	/// store_discount_update.
	/// </summary>
	public class MarketSyncModel : SyncModel
	{
		public Dictionary<int, MailStorageItemMessage> MailStorageItems { get; private set; }
		public Dictionary<int, StoreDiscountMessage> StoreDiscounts { get; private set; }

		public event Action Synchronized;
		public event Action<MailStorageItemMessage> MailStorageItemsChanged;
		public event Action<StoreDiscountMessage> StoreDiscountsChanged;

		public MarketSyncModel()
		{
			MailStorageItems = new Dictionary<int, MailStorageItemMessage>();
			StoreDiscounts = new Dictionary<int, StoreDiscountMessage>();
			Updatable = true;
		}

		public override void Dispose()
		{
			// Drops all subscribers; the dictionaries keep their contents.
			Synchronized = null;
			MailStorageItemsChanged = null;
			StoreDiscountsChanged = null;
		}

		public override void Sync(AmfPtr data, bool silent)
		{
			// TryGetNode leaves the found node in source, and the reads below take their keys from
			// it. When "player" is missing, nothing is read.
			if (TryGetNode(data, out source, "player"))
			{
				ReadObjectIntDictionary<MailStorageItemMessage>(MailStorageItems, "mail_storage_item", silent);
				ReadObjectIntDictionary<StoreDiscountMessage>(StoreDiscounts, "store_discount", silent);
				if (!silent)
				{
					Log.Online(ToString());
				}
			}
			// Raised even when the "player" node was missing.
			Synchronized.SafeInvoke();
		}

		public override void Update(AmfPtr data)
		{
			// The reads use source, so it is set to the message before they run.
			source = data;
			if (source == AmfPtr.Zero)
			{
				return;
			}
			// Updates are always read silently, with the change event passed in.
			ReadObjectIntDictionary<MailStorageItemMessage>(MailStorageItems, "mail_storage_item_update", true, MailStorageItemsChanged);
			ReadObjectIntDictionary<StoreDiscountMessage>(StoreDiscounts, "store_discount_update", true, StoreDiscountsChanged);
		}

		public override string ToString()
		{
			return "MarketSyncModel: MailStorageItems: {0};\n StoreDiscounts: {1}".Fmt(
				MailStorageItems.ArrayToString("\n\t"), StoreDiscounts.ArrayToString("\n\t"));
		}
	}
}
