/*
 * Actions a player's input can stand for; Idle comes first, so it is the zero default.
 */
namespace InteractiveInput
{
    public enum InputPlayerAction
    {
        Idle,
        Build,
        Dig,
        Attack,
        Activate
    }
}
