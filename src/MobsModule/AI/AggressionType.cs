/*
 * Mob aggression styles: none, aggressive or passive attack, fleeing when damaged or always, and
 * static passive.
 */
namespace MobsModule.AI
{
    public enum AggressionType
    {
        None,
        AggressiveAttack,
        PassiveAttack,
        FleeDamaged,
        FleeAlways,
        StaticPassive
    }
}
