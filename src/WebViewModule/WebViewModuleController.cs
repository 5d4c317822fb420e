/*
 * Registers WebViewHandler as a shared object on the given layer.
 */
namespace WebViewModule
{
	public class WebViewModuleController: SharedObject
	{
		public static void InitModule(int layer)
		{
			Shared.Add<WebViewHandler>(layer);
		}
	}
}
