using System.Collections.Generic;
using SolleTo.Content;

namespace PlayerModule
{
    /// <summary>
    /// The player tables: how players are shown, the game stats by stat id, and the player settings.
    /// </summary>
    public class PlayerContentMap : ContentMapBase
    {
        public static Dictionary<int, PlayerDisplayEntries> PlayerDisplay;
        public static Dictionary<string, GameStatsEntries> GameStats;
        public static PlayerEntitySettingsEntry PlayerEntity;

        public override void Deserialize()
        {
            PlayerDisplay = ReadInt<PlayerDisplayEntries>("player_display");
            GameStats = ReadString<GameStatsEntries>("game_stats");
            base.Deserialize();
        }

        public override void DeserializeSettings()
        {
            PlayerEntity = new PlayerEntitySettingsEntry();
            PlayerEntity.Deserialize();
        }
    }
}
