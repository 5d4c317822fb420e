/*
 * After data loads, creates the social window and, only when the Facebook friends settings enable
 * it, a HUD button whose clicks toggle that window.
 */
using SolleTo;

namespace SocialViewModule
{
	public class SocialViewController : SharedObject
	{
		private SocialWindow socialWindow_;
		private SocialButtonHud hud_;
		public override void OnDataLoaded()
		{
			socialWindow_ = HudSystem.GuiModuleHolder.Add<SocialWindow>();

			if(FacebookFriendsModule.FacebookFriendsContentMap.FacebookFriendsSettings.showSocialButton == 1)
			{
				hud_ = HudSystem.GuiModuleHolder.Add<SocialButtonHud>();
				hud_.ButtonClicked += HandleHudButtonClicked;
			}
		}

		private void HandleHudButtonClicked()
		{
			WindowsModule.WindowsManagerShortcut.ToggleWindow(socialWindow_);
		}

		public override void Dispose()
		{
			// The hud exists only when showSocialButton was 1, hence the null check.
			if(hud_ != null)
			{
				hud_.ButtonClicked -= HandleHudButtonClicked;
			}

		}
	}
}
