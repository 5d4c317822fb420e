/*
 * How slot selection is handled: none, report or select; None is the default.
 */
namespace InventoryViewModule
{
    public enum SelectionHandlerMode
    {
        None,
        Report,
        Select
    }
}
