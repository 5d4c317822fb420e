using DG.Tweening;
using HudSystem;
using PlayerModule.MyPlayer;

namespace DeathScreenModule
{
	/// <summary>
	/// When the local player dies the screen fades to black and the death screen opens with the
	/// reason and the killer; the respawn closes it.
	/// </summary>
	public class DeathScreenController : SharedObject
	{
		private const float FADE_DURATION = 0.5f;

		private MyPlayerModel myPlayerModel_;
		private DeathBlackScreen blackScreen_;
		private SimpleDeathScreenHud deathScreen_;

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
		}

		public override void Dispose()
		{
			myPlayerModel_.model.Died -= HandleDied;
			myPlayerModel_.model.Respawned -= HandleRespawned;
			GuiModuleHolder.Remove(blackScreen_);
			GuiModuleHolder.Remove(deathScreen_);
		}

		private void HandleDied()
		{
			blackScreen_.PlayFadeOut(FADE_DURATION).OnComplete(() =>
			{
				deathScreen_.SetDetails(myPlayerModel_.DeathReason, myPlayerModel_.model.AttackerId);
				deathScreen_.Visible = true;
				blackScreen_.PlayFadeIn(FADE_DURATION);
			});
		}

		private void HandleRespawned()
		{
			deathScreen_.Visible = false;
		}
	}
}
