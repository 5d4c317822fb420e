/*
 * Loads skybox rows into a static dictionary during content deserialization. During settings
 * deserialization it creates and fills a static EffectsSettingsEntry.
 */
using System.Collections.Generic;
using SolleTo;
using SolleTo.Content;

namespace EffectsModule
{
    public class EffectsContentMap : ContentMapBase
    {
        public static IDictionary<int, SkyboxEntries> Skybox;
        public static EffectsSettingsEntry EffectsSettings;

        public override void Deserialize()
        {
            Skybox = ReadInt<SkyboxEntries>("skybox");
            base.Deserialize();
        }

        public override void DeserializeSettings()
        {
            EffectsSettings = new EffectsSettingsEntry();
            EffectsSettings.Deserialize();
        }
    }
}
