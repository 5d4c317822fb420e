using ContentSettingsModule;

namespace PlayersRatingsOnlineModule
{
    /// <summary>
    /// The sound of the match timer's last seconds, and the ratings table row that sums up the
    /// players who left.
    /// </summary>
    public class PlayersRatingsOnlineModuleEntry : SettingsItem
    {
        public int GameTimerCriticalSound;
        public int leaversSummaryTableRowIndex;

        public override void Deserialize()
        {
            GameTimerCriticalSound = TryGetInt("GameTimerCriticalSound", 0);
            leaversSummaryTableRowIndex = TryGetInt("leaversSummaryTableRowIndex", 0);
            base.Deserialize();
        }
    }
}
