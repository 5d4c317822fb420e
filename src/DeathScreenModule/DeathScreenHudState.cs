/*
 * Holds only the integer constant DEATH_SCREEN and an empty constructor.
 */
namespace DeathScreenModule
{
	public class DeathScreenHudState
	{
		public const int DEATH_SCREEN = 21;

		public DeathScreenHudState()
		{
		}
	}
}
