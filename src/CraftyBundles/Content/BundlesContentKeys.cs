/*
 * Key names for bundle content, kept as static strings that stay null until Deserialize assigns
 * them; BundlesContentMap calls it before any entry reads them.
 */
namespace CraftyBundles.Content
{
    public class BundlesContentKeys
    {
		public static string GetFullBundlePath4 = null;
		public static string id = null;
		public static string title = null;
		public static string bundle = null;
		public static string atlases = null;

		public static void Deserialize()
		{
			GetFullBundlePath4 = "content/atlases/"; 
			id = "id"; 
			title = "title"; 
			bundle = "bundle"; 
			atlases = "atlases"; 
		}
	}
}
