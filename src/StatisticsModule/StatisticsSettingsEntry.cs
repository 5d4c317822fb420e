using ContentSettingsModule;

namespace StatisticsModule
{
    /// <summary>
    /// The AppsFlyer developer key and the game's App Store id.
    /// </summary>
    public class StatisticsSettingsEntry : SettingsItem
    {
        public string appsflyerDevKey;
        public string LastCraftIosAppleId;

        public override void Deserialize()
        {
            appsflyerDevKey = TryGetString("appsflyerDevKey", string.Empty);
            LastCraftIosAppleId = TryGetString("LastCraftIosAppleId", string.Empty);
            base.Deserialize();
        }
    }
}
