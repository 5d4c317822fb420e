/*
 * Holds the money settings in a static field that DeserializeSettings replaces with a freshly read
 * entry.
 */
using SolleTo.Content;

namespace MoneyModule
{
    /// <summary>
    /// The money settings.
    /// </summary>
    public class MoneyTypesContentMap : ContentMapBase
    {
        public static MoneySettingsEntry MoneySettings;

        public override void DeserializeSettings()
        {
            MoneySettings = new MoneySettingsEntry();
            MoneySettings.Deserialize();
        }
    }
}
