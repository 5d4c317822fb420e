/*
 * Shared object that reports whether an artikul id can be crafted in the backpack.
 */
namespace InventoryModule
{
	public interface ICraftController : ISharedObject
	{
		bool CanCraftArtikulInBackPack(int artikulId);
	}
}
