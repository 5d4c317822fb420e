/*
 * Reasons attached to a health change; Undefined is zero and therefore the default.
 */
namespace PlayerModule
{
    public enum HealthChangeReason
    {
        Undefined,
        Attacked,
        SelfDamange,
        Spawn,
        StatChange,
        ServerSync,
        Regen,
        Heal,
    }
}
