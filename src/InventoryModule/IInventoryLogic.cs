using System;

namespace InventoryModule
{
	/// <summary>
	/// The inventory's rules as its windows follow them: AttemptToMoveItemToWrongSlotType reports an
	/// item moved toward a slot that does not take it, with the slot type that would.
	/// </summary>
	public interface IInventoryLogic : ISharedObject
	{
		event Action<int> AttemptToMoveItemToWrongSlotType;
	}
}
