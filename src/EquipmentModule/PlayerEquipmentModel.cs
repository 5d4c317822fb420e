using System;
using System.Collections.Generic;
using InventoryModule;
using PlayerModule;

namespace EquipmentModule
{
	/// <summary>
	/// The items a player (or a mob) wears, by slot id; a slot changed to an unknown artikul (0 for
	/// none) holds null, and SlotChanged fires.
	/// </summary>
	public class PlayerEquipmentModel
	{
		public PlayerEquipmentModel(PlayerModel model)
		{
		}

		public readonly Dictionary<string, ArtikulsEntries> Items = new Dictionary<string, ArtikulsEntries>();

		public event Action<string> SlotChanged;

		public void ItemChanged(string slot, int artikulId)
		{
			Items[slot] = InventoryModuleController.GetArticul(artikulId);
			SlotChanged.SafeInvoke(slot);
		}
	}
}
