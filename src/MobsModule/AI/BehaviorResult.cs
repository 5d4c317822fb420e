/*
 * Result of a mob behavior step: none, finished, path not found or still searching.
 */
namespace MobsModule.AI
{
    public enum BehaviorResult
    {
        None,
        Finished,
        PathNotFound,
        Searching
    }
}
