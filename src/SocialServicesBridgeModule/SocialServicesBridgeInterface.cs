/*
 * Shared-object bridge that mirrors ISocialServiceWrapper, with StartAuth in place of
 * Authenticate. It adds TryAutostartService, whose StartSocialServiceFrom argument tells whether
 * the call comes from Sync or from GameStateStarted.
 */
using System;

namespace SocialServicesBridgeModule
{
    public interface ISocialServicesBridge : ISharedObject
    {
        event Action<bool> AuthFinished;
        event Action AuthCanceled;
        void StartAuth();
        string GetPlayerId();
        string GetPlayerName();
        bool IsAuthenticated();
        void ShowAchievementsUi();
        void ReportAchievementProgress(string id, float progressPercent);
        void SignOut();
        void TryAutostartService(StartSocialServiceFrom from);
    }

    public enum StartSocialServiceFrom{
        Sync,
        GameStateStarted,
    }
}
