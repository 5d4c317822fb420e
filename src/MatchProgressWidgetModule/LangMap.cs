/*
 * Holds ten key constants for match flow and result screens.
 */
using UnityEngine;
using PlayerModule;
using Online;
using PlayersRatingsModule;
using PlayersRatingsOnlineModule;


namespace MatchProgressWidgetModule
{
    public static class LangMap
    {
        public const string uiGameTypeChangeMap = "UI_GameType_ChangeMap";
        /// <summary>
        /// Four values start with Ui_ and the rest with UI_. The const names hide this, so edit the
        /// string values exactly as written.
        /// </summary>
        public const string uiMatchLeaveMatch = "Ui_Match_LeaveMatch";
        public const string uiMatchSelectMode = "Ui_Match_SelectMode";
        public const string uiMatchStart = "Ui_Match_Start";
        public const string uiMatchTakeReward = "Ui_Match_TakeReward";
        public const string uiResultDefeat = "UI_Result_Defeat";
        public const string uiResultDraw = "UI_Result_Draw";
        public const string uiResultVictory = "UI_Result_Victory";
        public const string uiResultYourPlace = "UI_Result_YourPlace";
        public const string uiYourReward = "UI_Your_Reward";
    }
}
