/*
 * Shared-object contract that answers whether an artikul id can be crafted in the backpack.
 */
namespace InventoryModule
{
    public interface ICraftModel : ISharedObject
    {
        bool CanCraftArtikulInBackPack(int artikulId);
    }
}
