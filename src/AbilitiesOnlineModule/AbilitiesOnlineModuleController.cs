/*
 * Shared object whose constructor, Init and three static per-layer initialisation hooks all have
 * empty bodies.
 */
using SolleTo.Infrastructure;

namespace AbilitiesOnlineModule
{
	public class AbilitiesOnlineModuleController : SharedObject
    {

		public AbilitiesOnlineModuleController()
		{
		}

		public static void InitPermaModule(int layer) { }
		public static void InitOnline(int layer) { }
		public static void InitModule (int layer) { }

		public override void Init()
		{
		}
	}
}
