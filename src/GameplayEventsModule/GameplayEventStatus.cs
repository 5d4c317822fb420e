/*
 * Lifecycle states of a gameplay event, from Idle to Finished.
 */
namespace GameplayEventsModule
{
	public enum GameplayEventStatus
	{
		Idle,
		Started,
		Active,
		Finished
	}
}
