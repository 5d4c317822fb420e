/*
 * Carries one click's screen position, its slot controller and flags for what was hit.
 */
using UnityEngine;

namespace EquipmentViewModule
{
	public class ClickEventArgs
	{
		public InventoryViewModule.SlotController slotController;
		public bool slot;
		public bool context;
		public bool window;
		public bool missclick;
		public bool button;
		public Vector2 position;
	}
}
