/*
 * Three implementations of ISocialServiceWrapper: Google Play Games on Android, Unity's Social API
 * on iOS, and an editor stub that acts as a signed-in test user. Each turns its platform's sign-in
 * callback into AuthFinished or AuthCanceled, which SocialServicesesBridge subscribes to; a failed
 * sign-in raises AuthCanceled rather than AuthFinished(false).
 */
using System;
using SolleTo;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace SocialServicesBridgeModule
{
	public class AndroidPlayServicesWrapper : ISocialServiceWrapper
	{
		public event Action<bool> AuthFinished;
		public event Action AuthCanceled;

		public AndroidPlayServicesWrapper()
		{
			// Builds and installs the default configuration before Activate makes Play Games the
			// active Social platform; Authenticate relies on this constructor having run.
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
			PlayGamesPlatform.InitializeInstance(config);
			PlayGamesPlatform.DebugLogEnabled = true;

			PlayGamesPlatform.Activate();
		}

		public void Authenticate()
		{
			PlayGamesPlatform.Instance.localUser.Authenticate(HandleAuthenticated);
		}

		private void HandleAuthenticated(bool success, string errorCode)
		{
			if(success)
			{
				Log.Info("Android Play Services: Player Id: {0} IsAuthenticated(): {1}", GetPlayerId(), IsAuthenticated());
				// Passes the current authenticated state read from localUser, not the callback's
				// success flag.
				AuthFinished.SafeInvoke(IsAuthenticated());
			}
			else
			{
				// On failure only the error code is logged before the cancel event.
				Log.Error("Android Play Services: Player authentication failed, code:" + errorCode);
				AuthCanceled.SafeInvoke();
			}
		}

		public bool IsAuthenticated()
		{
			return PlayGamesPlatform.Instance.localUser.authenticated;
		}

		public void ShowAchievementsUi()
		{
			PlayGamesPlatform.Instance.ShowAchievementsUI();
		}

		public void ReportAchievementProgress(string id, float progressPercent)
		{
			// The completion result reaches only the log; callers get no success or failure back.
			PlayGamesPlatform.Instance.ReportProgress(id, progressPercent, r => OnAchievementSent(id, progressPercent, r));
		}

		public void SignOut()
		{
			PlayGamesPlatform.Instance.SignOut();
		}

		void OnAchievementSent(string id, float progress, bool result)
		{
			Log.Info("AchievementId {0} progress {1}% sent to sdk, result {2}", id, progress, result ? "success" : "error");
		}

		public string GetPlayerId()
		{
			// While signed out both getters return an empty string instead of reading localUser.
			return IsAuthenticated() ? PlayGamesPlatform.Instance.localUser.id : string.Empty;
		}

		public string GetPlayerName()
		{
			return IsAuthenticated() ? PlayGamesPlatform.Instance.localUser.userName : string.Empty;
		}
	}

	public class EditorGameCenterWrapper : ISocialServiceWrapper
	{
		public event Action<bool> AuthFinished;
		public event Action AuthCanceled;

		bool isAurhenticated_ = false;

		public EditorGameCenterWrapper()
		{
			// Starts as signed in, so the editor behaves as authenticated without calling
			// Authenticate; SignOut clears the flag and Authenticate sets it again.
			isAurhenticated_ = true;
		}

		public void Authenticate()
		{
			isAurhenticated_ = true;
			AuthFinished.SafeInvoke(true);
		}

		public bool IsAuthenticated()
		{
			return isAurhenticated_;
		}

		/// <summary>
		/// Lets a caller simulate a cancelled sign-in by raising AuthCanceled.
		/// </summary>
		public void OnAuthCanceled()
		{
			AuthCanceled.SafeInvoke();
		}

		public string GetPlayerId()
		{
			// Fixed id and name, so editor sessions always present the same user.
			return "TestId123456";
		}

		public string GetPlayerName()
		{
			return "EditorTestName";
		}

		public void ShowAchievementsUi()
		{
			Log.Warning("No achievements ui in editor");
		}

		/// <summary>
		/// Progress reports are discarded in the editor.
		/// </summary>
		public void ReportAchievementProgress(string id, float progressPercent)
		{
		}

		public void SignOut()
		{
			isAurhenticated_ = false;
		}
	}

	public class IOSGameCenterWrapper : ISocialServiceWrapper
	{
		public event Action<bool> AuthFinished;
		public event Action AuthCanceled;

		public void Authenticate()
		{
			Social.localUser.Authenticate(ProcessAuthentication);
		}

		void ProcessAuthentication(bool success, string errorCode)
		{
			if(success)
			{
				Log.Info(
				"IOS Game Center: Player ID: {0} \nAlias: {1} GameCenterManager.IsPlayerAuthenticated = {2}",
				GetPlayerId(),
				GetPlayerName(),
				IsAuthenticated());

				// Achievement loading is started before AuthFinished fires and completes later
				// through its callback.
				Social.LoadAchievements(ProcessLoadedAchievements);

				// Success always passes true here, whatever IsAuthenticated reports.
				AuthFinished.SafeInvoke(true);
			}
			else
			{
				AuthCanceled.SafeInvoke();
			}
		}

		void ProcessLoadedAchievements(IAchievement[] obj)
		{
		}


		public bool IsAuthenticated()
		{
			return Social.localUser.authenticated;
		}

		public string GetPlayerId()
		{
			return Social.localUser.id;
		}

		public string GetPlayerName()
		{
			return Social.localUser.userName;
		}

		public void ShowAchievementsUi()
		{
			Social.ShowAchievementsUI();
		}

		public void ReportAchievementProgress(string id, float progressPercent)
		{
			// No completion callback is passed, so the outcome of a report is not observed.
			Social.ReportProgress(id, progressPercent, null);
		}

		/// <summary>
		/// Signing out has no effect on iOS; IsAuthenticated keeps reporting the platform state.
		/// </summary>
		public void SignOut()
		{
		}
	}
}
