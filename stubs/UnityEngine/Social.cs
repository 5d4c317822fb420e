// Stand-in for UnityEngine's Social (Game Center): its local user, and achievement progress kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        private static readonly Dictionary<string, Achievement> achievements_ = new Dictionary<string, Achievement>();

        public static ILocalUser localUser { get; } = new LocalUser();

        /// <summary>The achievements reported so far.</summary>
        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback?.Invoke(achievements_.Values.ToArray<IAchievement>());
        }

        public static void ShowAchievementsUI()
        {
            Debug.Log("Social: achievements UI");
        }

        /// <summary>Fails while the local user is signed out.</summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (localUser.authenticated)
            {
                achievements_[achievementID] = new Achievement { id = achievementID, percentCompleted = progress };
            }
            callback?.Invoke(localUser.authenticated);
        }
    }
}
