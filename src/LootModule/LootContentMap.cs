/*
 * Holds the loot settings in a static field that DeserializeSettings replaces with a freshly read
 * entry.
 */
using SolleTo.Content;

namespace LootModule
{
    /// <summary>
    /// The loot settings.
    /// </summary>
    public class LootContentMap : ContentMapBase
    {
        public static LootSettingsEntry LootSettings;

        public override void DeserializeSettings()
        {
            LootSettings = new LootSettingsEntry();
            LootSettings.Deserialize();
        }
    }
}
