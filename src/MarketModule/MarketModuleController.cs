/*
 * Registers MarketManager as a shared object on the given layer.
 */
using BankModule;

namespace MarketModule
{
	public class MarketModuleController
	{
		public static void InitModule(int layer)
		{
			Shared.Add<MarketManager>(layer);
		}
	}
}
