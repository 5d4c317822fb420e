/*
 * Delegate that takes an input source and a player interactive entry and returns a bool for that
 * pair.
 */
namespace InteractiveInput
{
    public delegate bool InputValidator(InputSource source, PlayerInteractiveEntries entry);
}
