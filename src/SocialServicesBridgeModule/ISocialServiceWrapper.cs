/*
 * Wrapper contract over a social service: authentication with finished and canceled events, player
 * id and name, the achievements UI, progress reports, and sign-out.
 */
using System;
using SolleTo.Infrastructure;
using JetBrains.Annotations;

namespace SocialServicesBridgeModule
{
    public interface ISocialServiceWrapper
    {
        event Action<bool> AuthFinished;
        event Action AuthCanceled;
        void Authenticate();
        bool IsAuthenticated();
        string GetPlayerId();
        string GetPlayerName();
        void ShowAchievementsUi();
        void ReportAchievementProgress(string id, float progressPercent);
        void SignOut();
    }
}
