/*
 * Task stages whose numeric prefixes give their order, from None to ReRender.
 */
namespace CraftyVoxelEngine
{
	public enum EnabledTasks
	{
		_0_None,
		_1_Loading,
		_2_Height,
		_3_Light,
		_4_Render,
		_5_ReRender
	}
}
