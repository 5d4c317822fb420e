/*
 * Idle movement pattern of a mob: none, stay, patrol or wander.
 */
namespace MobsModule.AI
{
    public enum BehaviorType
    {
        None,
        Stay,
        Patrol,
        Wander
    }
}
