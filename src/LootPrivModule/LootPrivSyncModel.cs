/*
 * Holds three id-keyed dictionaries filled from the "player" node of synced data: drops, drop loot
 * and loose loot. Sync reads each key into its existing dictionary and logs the result unless
 * silent. It then raises Synchronized whether or not the node was found, and Dispose drops every
 * subscriber.
 */
using System;
using System.Collections.Generic;
using NativeAmf;
using SolleTo.Utils;
using RemoteDataModule;

namespace LootPrivModule
{
	public class LootPrivSyncModel : SyncModel
	{
		public event Action Synchronized;

		public Dictionary<int, PrivDropItemMessage> PrivDrop
		{
			get;
			private set;
		}

		public Dictionary<int, PrivLootItemMessage> PrivDropLoot
		{
			get;
			private set;
		}

		public Dictionary<int, PrivLootItemMessage> PrivLoot
		{
			get;
			private set;
		}

		/// <summary>
		/// The dictionaries are created once and only filled later, so references held elsewhere
		/// keep pointing at the objects that Sync updates.
		/// </summary>
		public LootPrivSyncModel()
		{
			PrivDrop = new Dictionary<int, PrivDropItemMessage>();
			PrivDropLoot = new Dictionary<int, PrivLootItemMessage>();
			PrivLoot = new Dictionary<int, PrivLootItemMessage>();
		}

		public override void Dispose()
		{
			Synchronized = null;
		}

		public override void Sync(AmfPtr data, bool silent)
		{
			if (TryGetNode(data, out source_, "player"))
			{
				ReadObjectIntDictionary(PrivDrop, "priv_drop", silent);
				ReadObjectIntDictionary(PrivDropLoot, "priv_drop_loot", silent);
				ReadObjectIntDictionary(PrivLoot, "priv_loot", silent);

				if (!silent)
					Log.Online(ToString());
			}

			// This runs even when the player node is missing, so listeners are called after every
			// Sync.
			Synchronized.SafeInvoke();
		}

		public override string ToString()
		{
			return string.Format("LootPrivSyncModel:\n PrivDrop: {0}\n PrivDropLoot: {1}\n PrivLoot: {2}",
				PrivDrop.ArrayToString(), PrivDropLoot.ArrayToString(), PrivLoot.ArrayToString());
		}
	}
}
