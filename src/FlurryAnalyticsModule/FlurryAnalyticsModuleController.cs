/*
 * Registers the analytics controller on a layer and binds IFlurryAnalyticsApi to the editor or
 * Android implementation by build.
 */
namespace FlurryAnalyticsModule
{
	public class FlurryAnalyticsModuleController
	{
		public static void InitModule(int layer)
		{
			Shared.Add<FlurryAnalyticsController>(layer);
			if (CompileConstants.EDITOR)
			{
				Shared.AddAlias<FlurryAnalyticsEditorApi, IFlurryAnalyticsApi>(layer);
			}
			else
			{
				Shared.AddAlias<FlurryAnalyticsAndroidApi, IFlurryAnalyticsApi>(layer);
			}
		}
	}
}
