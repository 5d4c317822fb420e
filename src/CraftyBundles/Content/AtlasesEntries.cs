/*
 * Content row for one atlas bundle, read using the key names held in BundlesContentKeys.
 */
using SolleTo.Content;

namespace CraftyBundles.Content
{
    public class AtlasesEntries : ContentItem
    {
        public int id;
        public string title;
        public string bundle;

		public string GetFullBundlePath()
		{
			return BundlesContentKeys.GetFullBundlePath4 + bundle;
		}

        public override void Deserialize()
        {
			id = TryGetInt(BundlesContentKeys.id, 0);
			// Copies id into intKey, the int key of the base content item.
			intKey = id;
			title = TryGetString(BundlesContentKeys.title, string.Empty);
			bundle = TryGetString(BundlesContentKeys.bundle, string.Empty);
			base.Deserialize();
        }
	}
}
