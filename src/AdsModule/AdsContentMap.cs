/*
 * Exposes ad settings through a static field that every DeserializeSettings call replaces with a
 * freshly read entry.
 */
using SolleTo;
using SolleTo.Content;

namespace AdsModule
{
    public class AdsContentMap : ContentMapBase
    {
        public static AdsSettingsEntry AdsSettings;
        public override void DeserializeSettings()
        {
            AdsSettings = new AdsSettingsEntry();
            AdsSettings.Deserialize();
        }

        public AdsContentMap()
        {
        }
    }
}
