/*
 * Inventory window that subscribes the inherited BlinkTabBySlotType to the shared inventory
 * logic's wrong-slot-type event and unsubscribes it on Dispose.
 */
using SolleTo.Infrastructure;

using InventoryModule;

namespace InventoryViewModule
{
    public class InventorySeparateSlotsWindow : InventoryWindow
    {
        IInventoryLogic slotManager_;
        public InventorySeparateSlotsWindow()
        {
            this.GetSharedObject<IInventoryLogic>(out slotManager_);
            slotManager_.AttemptToMoveItemToWrongSlotType += BlinkTabBySlotType;
        }

        public override void Dispose()
        {
            slotManager_.AttemptToMoveItemToWrongSlotType -= BlinkTabBySlotType;
            base.Dispose();
        }
    }
}
