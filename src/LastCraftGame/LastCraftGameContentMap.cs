/*
 * Each DeserializeSettings call replaces the static LastCraft entry with a new one and fills it.
 */
using SolleTo.Content;

namespace LastCraftGame
{
    /// <summary>
    /// The game's own settings.
    /// </summary>
    public class LastCraftGameContentMap : ContentMapBase
    {
        public static LastCraftSettingsEntry LastCraft;

        public override void DeserializeSettings()
        {
            LastCraft = new LastCraftSettingsEntry();
            LastCraft.Deserialize();
        }
    }
}
