/*
 * Kinds of goal task: find something or craft it.
 */
namespace GoalsModule
{
	public enum GoalTaskType
	{
		Find,
		Craft
	}
}
