/*
 * Picks the platform social wrapper at Init and exposes it through ISocialServicesBridge, relaying
 * the wrapper's auth events to its own subscribers. StartAuth pauses the game model under the
 * "SocialServiceAuth" key and reports a statistic; either auth outcome lifts that pause and
 * reports a second statistic before relaying. Automatic sign-in is tried after account sync or at
 * game-state start, depending on content settings and player level.
 */
using PlayerModule;

namespace SocialServicesBridgeModule
{
	public class SocialServicesesBridge : SharedObject, ISocialServicesBridge
	{
		private System.Action<bool> authFinished_;
		private System.Action authCanceled_;

		ISocialServiceWrapper wrapper_;
		GameModel gameModel_;
		MyPlayer.MyPlayerModel myPlayerModel_;
		AccountLinkModule.AccountLinkSyncModel syncModel_;

		public event System.Action<bool> AuthFinished
		{
			add { authFinished_ += value; }
			remove { authFinished_ -= value; }
		}

		public event System.Action AuthCanceled
		{
			add { authCanceled_ += value; }
			remove { authCanceled_ -= value; }
		}

		public override void Init()
		{
			GetSharedObject(out gameModel_);
			GetSharedObject(out myPlayerModel_);
			SyncModelsManager.Get(out syncModel_);
			// Every completed account sync may start sign-in; Dispose removes this handler.
			syncModel_.Synchronized += HandleSynchronized;

			if(CompileConstants.EDITOR)
			{
				wrapper_ = new EditorGameCenterWrapper();
			}
			else if(CompileConstants.IOS)
			{
				wrapper_ = new IOSGameCenterWrapper();
			}
			else if(CompileConstants.ANDROID)
			{
				wrapper_ = new AndroidPlayServicesWrapper();
			}

			wrapper_.AuthFinished += OnAuthFinished;
			wrapper_.AuthCanceled += OnAuthCanceled;
		}

		void HandleSynchronized()
		{
			TryAutostartService(StartSocialServiceFrom.Sync);
		}

		public void TryAutostartService(StartSocialServiceFrom startFrom)
		{
			if(IsAuthenticated())
				return;

			// restoreServiceStartOnSync picks the trigger: 1 starts only from Sync, 0 only from
			// GameStateStarted, and any other value never starts.
			bool startAuth =
				(LastCraftGame.LastCraftGameContentMap.LastCraft.restoreServiceStartOnSync == 1 && startFrom == StartSocialServiceFrom.Sync) ||
				(LastCraftGame.LastCraftGameContentMap.LastCraft.restoreServiceStartOnSync == 0 && startFrom == StartSocialServiceFrom.GameStateStarted);

			// A setting of 0 or less disables auto-start, 1 allows any level, and higher values
			// need a player level at least that high. Example: setting 5 with level 4 gives 5 > 4,
			// so no start; level 5 passes.
			bool rightPlayerLevel = LastCraftGame.LastCraftGameContentMap.LastCraft.restoreServicePlayerLevel > 0 &&
									(LastCraftGame.LastCraftGameContentMap.LastCraft.restoreServicePlayerLevel == 1 ||
									!(LastCraftGame.LastCraftGameContentMap.LastCraft.restoreServicePlayerLevel > myPlayerModel_.model.experience.Level));

			if(startAuth && rightPlayerLevel)
			{
				StartAuth();
			}
		}

		public bool IsAuthenticated()
		{
			return wrapper_.IsAuthenticated();
		}

		public string GetPlayerId()
		{
			return wrapper_.GetPlayerId();
		}

		public string GetPlayerName()
		{
			return wrapper_.GetPlayerName();
		}

		public void ReportAchievementProgress(string id, float progressPercent)
		{
			// Reports made while signed out are dropped, not queued.
			if(wrapper_.IsAuthenticated())
				wrapper_.ReportAchievementProgress(id, progressPercent);
		}

		public void StartAuth()
		{
			// Non-retail builds never authenticate, so they never pause the game for it.
			if(!CompileConstants.RETAIL)
			{
				Log.Info("Ignore social services in non-retail build");
				return;
			}

			if(wrapper_.IsAuthenticated())
			{
				Log.Warning("Already authenticated");
				return;
			}

			Statistics.Report(66);
			// AuthStopped lifts the pause with the same key, so both must stay equal.
			gameModel_.SetPausedByActivity(true, "SocialServiceAuth");
			wrapper_.Authenticate();
		}

		private void AuthStopped()
		{
			gameModel_.SetPausedByActivity(false, "SocialServiceAuth");
			Statistics.Report(67);
		}

		private void OnAuthCanceled()
		{
			AuthStopped();
			authCanceled_.SafeInvoke();
		}

		private void OnAuthFinished(bool success)
		{
			AuthStopped();
			authFinished_.SafeInvoke(success);
		}

		public void SignOut()
		{
			if(IsAuthenticated())
				wrapper_.SignOut();
		}

		public void ShowAchievementsUi()
		{
			if(IsAuthenticated())
			{
				wrapper_.ShowAchievementsUi();
			}
			else
			{
				// Asking for achievements while signed out starts sign-in instead of showing the
				// UI.
				StartAuth();
			}
		}

		public override void Dispose()
		{
			// Unsubscribes everything Init subscribed.
			syncModel_.Synchronized -= HandleSynchronized;
			wrapper_.AuthFinished -= OnAuthFinished;
			wrapper_.AuthCanceled -= OnAuthCanceled;
		}
	}
}
