using ContentSettingsModule;

namespace PvpMapSelectionModule
{
    /// <summary>
    /// The icon (an id of SolleToContentMap.Icons) of the random map choice.
    /// </summary>
    public class PvpMapSelectionModuleEntry : SettingsItem
    {
        public int randomMapSmallIcon;

        public override void Deserialize()
        {
            randomMapSmallIcon = TryGetInt("randomMapSmallIcon", 0);
            base.Deserialize();
        }
    }
}
