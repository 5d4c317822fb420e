using DG.Tweening;
using HudSystem;
using PlayerModule.MyPlayer;

namespace DeathScreenModule
{
	/// <summary>
	/// When the local player dies the screen fades to black and the death screen opens with the
	/// reason and the killer (the kill-cam for a death by another player); the respawn closes it.
	/// </summary>
	public class DeathScreenController : SharedObject
	{
		private const float FADE_DURATION = 0.5f;

		private MyPlayerModel myPlayerModel_;
		private DeathBlackScreen blackScreen_;
		private SimpleDeathScreenHud deathScreen_;
		private KillCamDeathScreenHud killCamScreen_;
		private DeathScreenHudBase shownScreen_;

		public override void Init()
		{
			GetSharedObject(out myPlayerModel_);
			myPlayerModel_.model.Died += HandleDied;
			myPlayerModel_.model.Respawned += HandleRespawned;
		}

		public override void OnDataLoaded()
		{
			blackScreen_ = GuiModuleHolder.Add<DeathBlackScreen>();
			deathScreen_ = GuiModuleHolder.Add<SimpleDeathScreenHud>();
			killCamScreen_ = GuiModuleHolder.Add<KillCamDeathScreenHud>();
			killCamScreen_.Visible = false;
		}

		public override void Dispose()
		{
			myPlayerModel_.model.Died -= HandleDied;
			myPlayerModel_.model.Respawned -= HandleRespawned;
			GuiModuleHolder.Remove(blackScreen_);
			GuiModuleHolder.Remove(deathScreen_);
			GuiModuleHolder.Remove(killCamScreen_);
		}

		private void HandleDied()
		{
			blackScreen_.PlayFadeOut(FADE_DURATION).OnComplete(() =>
			{
				PlayerModule.PlayerModel killer = myPlayerModel_.model.AttackerId;
				shownScreen_ = myPlayerModel_.DeathReason == DeathReason.Killer && killer != null && !killer.IsMob ? (DeathScreenHudBase) killCamScreen_ : deathScreen_;
				shownScreen_.SetDetails(myPlayerModel_.DeathReason, killer);
				shownScreen_.Visible = true;
				blackScreen_.PlayFadeIn(FADE_DURATION);
			});
		}

		private void HandleRespawned()
		{
			if (shownScreen_ != null)
			{
				shownScreen_.Visible = false;
			}
		}
	}
}
