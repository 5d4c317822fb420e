/*
 * Callback that receives an option id and its new toggle state.
 */
namespace GameOptionsModule
{
	public delegate void OptionToggleChangedHandler(int optionId, bool value);
}
