/*
 * Callback that receives a float option value without an option id.
 */
namespace GameOptionsModule
{
	public delegate void OptionNumericHandler(float value);
}
