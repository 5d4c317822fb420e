/*
 * Holds the player's linked external accounts in an int-keyed dictionary, refilled from the
 * "player" node of each sync payload.
 */
using System;
using System.Collections.Generic;
using SolleTo.Utils;
using InventoryModule;
using NativeAmf;
using RemoteDataModule;

namespace AccountLinkModule
{
	public class AccountLinkSyncModel : SyncModel
	{
		public AccountLinkSyncModel()
		{
			priority = 7;
			LinkedAccounts = new Dictionary<int, LinkedAccountMessage>();
		}

		public event Action Synchronized;

		public Dictionary<int, LinkedAccountMessage> LinkedAccounts
		{
			get;
			private set;
		}

		public override void Dispose()
		{
			Synchronized = null;
		}

		public override void Sync(AmfPtr data, bool silent)
		{
			if (TryGetNode(data, out source_, "player"))
			{
				// The dictionary is filled in place, so references taken from LinkedAccounts stay
				// valid across syncs.
				ReadObjectIntDictionary(LinkedAccounts, "linked_accounts", silent);
				if (!silent) Log.Online(ToString());
			}

			// Raised on every Sync call, even when the payload has no player node and nothing
			// changed.
			Synchronized.SafeInvoke();
		}

		public override string ToString()
		{
			return string.Format("AccountLinkSyncModel:\n LinkedAccounts: {0}", LinkedAccounts.ArrayToString());
		}
	}
}
