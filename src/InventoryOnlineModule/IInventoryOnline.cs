/*
 * Shared object that sends inventory requests: moving a counted artikul between slots, swapping,
 * cleaning, selecting and repairing slots, buying an extra slot and taking everything from
 * storage. Slots are named by string ids, except in SendBuyExtraSlot, which takes integer type and
 * slot values. Only TrySendSelectSlot returns a result.
 */
namespace InventoryOnlineModule
{
	using System;

	public interface IInventoryOnline : ISharedObject
    {
        event Action BuyExtraSlotReceived;
        void SendMoveSlot(string fromSlotId, string toSlotId, int articulId, int count);
        void SendSwapSlot(string fromSlotId, string toSlotId);
        void SendCleanSlot(string slotId);
        bool TrySendSelectSlot(string slotId);
        void SendBuyExtraSlot(int slotType, int slotId);
        void TakeAllFromStorage(bool reverse);
        void SendRepair(string slotId);
    }
}
