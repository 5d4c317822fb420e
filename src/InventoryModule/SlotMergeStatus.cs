/*
 * Result of a slot merge attempt: three success kinds (move, merge, swap), followed by general and
 * specific error kinds.
 */
namespace InventoryModule
{
    public enum SlotMergeStatus
    {
        Move,
        Merge,
        Swap,
        Error,
        ErrorUnknown,
		ErrorTarget,
		ErrorPlayerSlotType,
		ErrorWrongAmount,
		ErrorUnmovable,
		ErrorSlotType,
		ErrorSlotTypeFull,
		ErrorFull
    }
}
