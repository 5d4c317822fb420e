/*
 * Callback that receives an option id and its new float value.
 */
namespace GameOptionsModule
{
	public delegate void OptionNumericChangedHandler(int optionId, float value);
}
