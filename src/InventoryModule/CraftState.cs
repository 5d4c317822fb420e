/*
 * Whether an item can be crafted: the initial state, blocked by level, or craftable.
 */
namespace InventoryModule
{
	public enum CraftState
    {
        Initial = 0,
        LevelRestricted = 1,
        CanCraft = 2
    }
}
