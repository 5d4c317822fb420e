/*
 * Phases of an interactive input: the start and end of a hold, a click, or a tick.
 */
namespace InteractiveInput
{
    public enum InteractiveInputState
    {
        HoldStart,
        HoldEnd,
        Click,
        Tick
    }
}
