/*
 * How an enemy relates to a mob: none, within attack reach, or only visible.
 */
namespace MobsModule.AI
{
    public enum EnemyVisibleState
    {
        None,
        CanAttack,
        Visible
    }
}
