/*
 * Loads the word filter settings: it assigns the key names first, then reads the "settings"
 * section into one static entry.
 */
using SolleTo.Content;

namespace WordFilter
{
    public class WordFilterContentMap : ContentMapBase
    {
		public static WordFilterSettingsEntries WordFilterSettings = null;

		public override void Deserialize()
        {
			WordFilterContentKeys.Deserialize();
			
			WordFilterSettings = FillSettings<WordFilterSettingsEntries>("settings"); 
	
            base.Deserialize();
        }
    }
}
