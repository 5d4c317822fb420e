/*
 * Exposes a float Weight for GUI items.
 */
namespace GameInfrastructure.Gui
{
	public interface IWeightable
	{
		float Weight { get; }
	} 
}
