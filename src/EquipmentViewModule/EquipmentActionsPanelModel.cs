using System;
using InventoryViewModule;

namespace EquipmentViewModule
{
	/// <summary>
	/// The slot the player selected, for the panel of actions on it.
	/// </summary>
	public class EquipmentActionsPanelModel : SharedObject
	{
		public event Action<SlotController> SlotSelected;

		public void SelectSlot(SlotController slot)
		{
			SlotSelected.SafeInvoke(slot);
		}
	}
}
