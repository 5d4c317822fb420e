using System.Linq;

namespace InventoryModule
{
	/// <summary>
	/// What the player's inventory slots hold, by area ('p' pockets, 'b' backpack, 's' storage ...).
	/// An item goes on a slot of its artikul or on an empty one.
	/// </summary>
	public class InventoryRequirementUtils : SharedObject
	{
		/// <summary>
		/// How many more slots of the areas the item needs: 0 when one holds its artikul or is empty.
		/// </summary>
		public int GetAmountOfSlotsNeededForItem(ArtikulsEntries artikul, int count, char[] areas)
		{
			InventorySlotsSyncModel inventory;
			SyncModelsManager.Get(out inventory);
			return inventory.Slots.Values.Any(slot => areas.Contains(slot.slotType) && (slot.artikulId == 0 || slot.artikulId == artikul.id)) ? 0 : 1;
		}

		/// <summary>
		/// How many of the artikul the area's slots hold.
		/// </summary>
		public int GetArticulCount(char area, int artikulId)
		{
			InventorySlotsSyncModel inventory;
			SyncModelsManager.Get(out inventory);
			return inventory.Slots.Values.Where(slot => slot.slotType == area && slot.artikulId == artikulId).Sum(slot => slot.count);
		}
	}
}
