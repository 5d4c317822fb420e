/*
 * Holds the PvP ratings settings in a static field. DeserializeSettings replaces it with a new
 * entry and fills that entry from the settings.
 */
using SolleTo.Content;

namespace PlayersRatingsOnlineModule
{
    /// <summary>
    /// The settings of the PvP ratings.
    /// </summary>
    public class PlayersRatingsOnlineContentMap : ContentMapBase
    {
        public static PlayersRatingsOnlineModuleEntry PlayersRatingsOnlineModule;

        public override void DeserializeSettings()
        {
            PlayersRatingsOnlineModule = new PlayersRatingsOnlineModuleEntry();
            PlayersRatingsOnlineModule.Deserialize();
        }
    }
}
