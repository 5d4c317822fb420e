/*
 * Option states: active, inactive or hidden.
 */
namespace GameOptionsModule
{
	public enum OptionState
	{
		Active,
		Inactive,
		Hidden
	}
}
