/*
 * Registers the effect pool manager as a shared object with the given layer.
 */
namespace FxModule {
	public class FxModuleController {
		
		public static void InitModule(int layer) {
			Shared.Add<FxPoolManager>(layer);
		}
	}
}
