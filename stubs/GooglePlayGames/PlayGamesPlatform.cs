// Stand-in for Google Play Games' PlayGamesPlatform: the local user of SocialPlatforms/localUser.json; no key, no network.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private PlayGamesPlatform()
        {
        }

        public static bool DebugLogEnabled { get; set; }

        /// <summary>Null until InitializeInstance.</summary>
        public static PlayGamesPlatform Instance { get; private set; }

        public ILocalUser localUser { get; } = new LocalUser();

        /// <summary>
        /// The configuration is ignored here, unlike the real plugin.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            Instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            if (DebugLogEnabled)
            {
                Debug.Log("PlayGamesPlatform activated");
            }
            return Instance;
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("PlayGamesPlatform: achievements UI");
        }

        /// <summary>Fails while the local user is signed out.</summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            // Only hands back the sign-in state; the real plugin sends the progress to Google Play
            // Games.
            callback?.Invoke(localUser.authenticated);
        }

        public void SignOut()
        {
            ((LocalUser) localUser).SignOut();
        }
    }
}
