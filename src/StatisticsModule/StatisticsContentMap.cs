using SolleTo.Content;

namespace StatisticsModule
{
    /// <summary>
    /// The analytics settings.
    /// </summary>
    public class StatisticsContentMap : ContentMapBase
    {
        public static StatisticsSettingsEntry StatisticsSettings;

        public override void DeserializeSettings()
        {
            StatisticsSettings = new StatisticsSettingsEntry();
            StatisticsSettings.Deserialize();
        }
    }
}
