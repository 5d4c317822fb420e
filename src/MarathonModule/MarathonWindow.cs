/*
 * Declares the read-only marathon entry contract, with ids, an icon name, a title and a full icon
 * path method. It also holds the marathon key constants for daily and weekly subwindows, rewards
 * and timing text.
 */
using HudSystem;
using SolleTo.Infrastructure;
using MarathonModule;
using NguiTools;
using PlayerModule;
using UnityEngine;
using WindowsModule;

namespace MarathonModule
{
    public interface IMarathonEntries
    {
        int Id { get; }
        int BonusId { get; }
        string Icon { get; }
        string Title { get; }
        string GetFullIconPath();
    }

    /// <summary>
    /// Shares its name with LangMap classes in other namespaces, so code importing MarathonModule
    /// alongside another such namespace must qualify which LangMap it means.
    /// </summary>
    public static class LangMap
    {
        public const string uiDailyMarathonInGameDuration = "UI_Daily_Marathon_In_Game_Duration";
        public const string uiDailyMarathonSubwindowTitle = "UI_Daily_Marathon_Subwindow_Title";
        public const string uiMarathonDay = "UI_Marathon_Day";
        public const string uiMarathonMinute = "UI_Marathon_Minute";
        public const string uiMarathonPressOnReward = "UI_Marathon_Press_On_Reward";
        public const string uiMarathonRequestPushNotifications = "UI_Marathon_Request_Push_Notifications";
        public const string uiMarathonRestartTime = "UI_Marathon_Restart_Time";
        public const string uiMarathonTakeBonus = "UI_Marathon_Take_Bonus";
        public const string uiWeeklyMarathonMissingWarning = "UI_Weekly_Marathon_Missing_Warning";
        public const string uiWeeklyMarathonSubwindowTitle = "UI_Weekly_Marathon_Subwindow_Title";
    }
}
