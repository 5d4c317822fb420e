/*
 * Display variants of an inventory slot; Normal comes first, so it is the zero default.
 */
namespace InventoryViewModule
{
    public enum SlotViewType
    {
        Normal,
        Preview,
        Medium,
        Big,
        Trash,
        DeathDrop,
        LCCraft,
        LCCraftWide
    }
}
