/*
 * Holds a shared id for the dialogue window.
 */
namespace WindowsModule
{
	public class WindowsHudState
	{
		public const int WINDOW_DIALOGUE = 19;
	}
}
