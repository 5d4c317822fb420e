/*
 * Registers the three NGUI shared objects on the given layer and, when batch queues exist, queues
 * icon atlas loading under "loadUiContent".
 */
using SolleTo.Infrastructure;

namespace NguiTools
{
	public class NguiModuleController
	{
		public static void InitModule(int layer)
		{
			Shared.Add<NguiManager>(layer);
			Shared.Add<NguiInteractionController>(layer);
			Shared.Add<NguiFileManager>(layer);

			if (Shared.TryGet<BatchQueuesModel>(out var batchQueueCmp))
			{
				var queue = batchQueueCmp.AddQueue("loadUiContent", true);
				queue.Add(new LoadIconAtlasTask(layer), false);
			}
		}
	}
}
