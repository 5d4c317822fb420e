/*
 * Holds nine key constants for battle tables, timers, teams and the lobby PvP button.
 */
using HudSystem;
using PlayersRatingsTableModule;
using UnityEngine;
using PlayerModule;
using FacebookFriendsModule;
using PlayersRatingsModule;

namespace PlayersRatingsOnlineModule
{
    public static class LangMap
    {
        public const string uiBattleLeavers = "UI_Battle_Leavers";
        public const string uiBattleTableKills = "UI_Battle_Table_Kills";
        public const string uiBattleTableName = "UI_Battle_Table_Name";
        public const string uiBattleTablePlace = "UI_Battle_Table_Place";
        public const string uiBattleTableScore = "UI_Battle_Table_Score";
        /// <summary>
        /// Mixed case inside this value and the lobby value, such as Time_left, is part of the key
        /// string and differs from the const name's casing.
        /// </summary>
        public const string uiBattleTimeLeft = "UI_Battle_Time_left";
        public const string uiEnemyTeam = "UI_Enemy_Team";
        public const string uiLobbyPvpButton = "UI_lobby_PvpButton";
        public const string uiYourTeam = "UI_Your_Team";
    }
}
