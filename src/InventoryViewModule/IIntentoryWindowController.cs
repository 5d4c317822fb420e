/*
 * Shared object that sets the inventory window layout from an integer.
 */
namespace InventoryViewModule
{
    public interface IIntentoryWindowController : ISharedObject
    {
        void SetLayout(int layout);
    }
}
