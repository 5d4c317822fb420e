/*
 * Each DeserializeSettings call replaces the static ChatSettings with a new entry and fills it, so
 * readers see settings only after that call.
 */
using SolleTo.Content;

namespace ChatModule
{
    /// <summary>
    /// The chat settings.
    /// </summary>
    public class ChatModuleContentMap : ContentMapBase
    {
        public static ChatSettingsEntry ChatSettings;

        public override void DeserializeSettings()
        {
            ChatSettings = new ChatSettingsEntry();
            ChatSettings.Deserialize();
        }
    }
}
