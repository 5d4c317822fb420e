/*
 * Keeps the player's inventory slots by int key, filled by a full sync from the "slot" entry under
 * "player" and changed by later messages from "slot_update"; both read into the one Slots
 * dictionary made in the constructor.
 */
using System.Collections.Generic;
using NativeAmf;
using RemoteData;
using SolleTo.Utils;

namespace InventoryModule
{
	/// <summary>
	/// The player's inventory slots from the sync (player.slot), by area and number; later messages
	/// change them under slot_update.
	/// </summary>
	public class InventorySlotsSyncModel : SyncModel
	{
		public Dictionary<int, SlotUpdateMessage> Slots { get; private set; }

		public InventorySlotsSyncModel()
		{
			Slots = new Dictionary<int, SlotUpdateMessage>();
			Updatable = true;
		}

		public override void Sync(AmfPtr data, bool silent)
		{
			// ReadObjectIntDictionary takes no data argument, so it reads from source, which
			// TryGetNode points at the "player" node.
			if (TryGetNode(data, out source, "player"))
			{
				ReadObjectIntDictionary<SlotUpdateMessage>(Slots, "slot", silent);
				if (!silent)
				{
					Log.Online(ToString());
				}
			}
		}

		public override void Update(AmfPtr data)
		{
			// An update's "slot_update" sits at the message's top level; a zero pointer leaves the
			// slots as they are.
			source = data;
			if (source == AmfPtr.Zero)
			{
				return;
			}
			ReadObjectIntDictionary<SlotUpdateMessage>(Slots, "slot_update", true, slot => { });
		}

		public override string ToString()
		{
			return "InventorySlotsSyncModel: Slots: {0}".Fmt(Slots.ArrayToString("\n\t"));
		}
	}
}
