/*
 * Loads the atlas table: it assigns the key names first, because entries read them while
 * deserializing, then reads the rows into a dictionary keyed by int.
 */
using SolleTo.Content;
using System.Collections.Generic;
using SolleTo;

namespace CraftyBundles.Content
{
    public class BundlesContentMap : ContentMapBase
    {
		public static Dictionary<int, AtlasesEntries> Atlases = null;

        public override void Deserialize()
        {
			BundlesContentKeys.Deserialize();
			Atlases = ReadInt<AtlasesEntries>(BundlesContentKeys.atlases);
            base.Deserialize();
        }
    }
}
