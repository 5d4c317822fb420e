using ContentSettingsModule;

namespace LastCraftGame
{
    /// <summary>
    /// When the account restore service starts: on the sync (1) or when the game state starts (0),
    /// and from which player level (0 never, 1 always).
    /// </summary>
    public class LastCraftSettingsEntry : SettingsItem
    {
        public int restoreServiceStartOnSync;
        public int restoreServicePlayerLevel;

        public override void Deserialize()
        {
            restoreServiceStartOnSync = TryGetInt("restoreServiceStartOnSync", 0);
            restoreServicePlayerLevel = TryGetInt("restoreServicePlayerLevel", 0);
            base.Deserialize();
        }
    }
}
