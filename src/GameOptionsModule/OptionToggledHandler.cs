/*
 * Callback that receives a toggle state without an option id.
 */
namespace GameOptionsModule
{
	public delegate void OptionToggledHandler(bool value);
}
