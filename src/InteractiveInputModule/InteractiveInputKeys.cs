/*
 * Defines the player action and input state enums for interactive input, each starting at 0, plus
 * a bool validator delegate over an input source and an entry.
 */
namespace InteractiveInputModule
{
   
    public enum InputPlayerAction
    {
        Idle = 0,
        Build,
        Dig,
        Attack,
        Activate,
    }
    
    /// <summary>
    /// Interaction input states
    /// </summary>
    public enum InteractiveInputState
    {
        HoldStart = 0,
        HoldEnd,
        Click,
        Tick,
    }
    
    public delegate bool InputValidator(InputSource source, PlayerInteractiveEntries entry);
}
