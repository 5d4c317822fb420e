/*
 * Connects the account-link controller and links model to three windows. It opens the select
 * window when another profile is found and the new-link window when a fresh account can be linked,
 * then passes the user's choices back to the controller. The menu button toggles the connect
 * window, and its rows are rebuilt whenever the links model changes. Dispose removes the
 * subscriptions and windows that OnDataLoaded set up.
 */
using WindowsModule;
using GuiElementsModule;
using HudSystem;
using PlayerModule;
using AccountLinkModule;
using RemoteDataModule;

namespace AccountLinkViewModule
{
	public class AccountLinkViewController : SharedObject
	{
		private AccountLinkSelectWindow accountLinkSelectWindow_;

		private AccountConnectWindow accountConnectWindow_;

		private LinkNewAccountWindow linkNewAccountWindow_;

		private MyPlayer.MyPlayerModel myPlayerModel_;

		private AccountLinkController accountLinkController_;

		private AccountLinksModel accountLinksModel_;

		private AccountLinkMenuButtonController accountLinkMenuButtonController_;
		
		/// <summary>
		/// Maps a link type to an icon sprite name. Facebook and Game Center get their own icons,
		/// and any other type gets the build's game-service icon, for example the Play Games icon
		/// on an Android build.
		/// </summary>
		public static string GetIconByType(int typeId)
		{
			switch (typeId)
			{
				case AccountLinksConst.FACEBOOK:
					return ColorScheme.FACEBOOK_ICON;
				case AccountLinksConst.IOS_GAME_CENTER:
					return ColorScheme.IOS_GAME_CENTER_ICON;
				default:
					return CompileConstants.ANDROID ? ColorScheme.ANDROID_PLAY_GAMES_ICON : ColorScheme.IOS_GAME_CENTER_ICON;
			}
		}

		public override void OnDataLoaded()
		{
			GetSharedObject(out myPlayerModel_);
			GetSharedObject(out accountLinkController_);
			GetSharedObject(out accountLinksModel_);
			GetSharedObject(out accountLinkMenuButtonController_);

			accountLinkSelectWindow_ = GuiModuleHolder.Add<AccountLinkSelectWindow>();
			accountConnectWindow_ = GuiModuleHolder.Add<AccountConnectWindow>();
			linkNewAccountWindow_ = GuiModuleHolder.Add<LinkNewAccountWindow>();

			accountConnectWindow_.Button1Clicked += HandleButton1Clicked;
			accountConnectWindow_.Button2Clicked += HandleButton2Clicked;

			linkNewAccountWindow_.NewLinkConfirmed += HandleNewLinkConfirmed;
			accountLinkSelectWindow_.OnRemoteSelected += HandleRemoteSelected;
			accountLinkController_.OnOtherAccountFound += HandleOtherAccountFound;
			accountLinkController_.LinkNewAccount += HandleLinkNewAccount;
			accountLinkMenuButtonController_.LinkAccountClicked += HandleLinkAccountClicked;
			accountLinksModel_.ModelUpdated += HandleModelUpdated;

			// Runs once at load so the connect window shows links that exist before any model
			// update.
			HandleModelUpdated();
		}

		private void HandleLinkNewAccount(AccountLinkArgs args)
		{
			linkNewAccountWindow_.OpenWindow(myPlayerModel_.model.nickname, myPlayerModel_.model.experience.Level, args.accountName, args.typeId);
		}

		private void HandleOtherAccountFound(LinkedPlayerMessage linkedPlayer, AccountLinkArgs args)
		{
			// Uses the type of the first linked account in the model's enumeration order. It stays
			// 0 when nothing is linked, and GetIconByType then falls back to the platform icon.
			var accountType = 0;
			foreach (var element in accountLinksModel_.LinkedAccounts.Values)
			{
				accountType = element.typeId;
				break;
			}

			accountLinkSelectWindow_.OpenWindow(
				myPlayerModel_.model.nickname,
				myPlayerModel_.model.experience.Level,
				myPlayerModel_.money.CrystalsAmount,
				accountType,
				linkedPlayer.name,
				linkedPlayer.level,
				linkedPlayer.money,
				args.typeId,
				false
			);
		}
		
		private void HandleRemoteSelected()
		{
			accountLinkController_.SelectRemoteProfile();
		}

		private void HandleNewLinkConfirmed()
		{
			accountLinkController_.NewLinkAccountConfirmed();
		}

		private void HandleButton1Clicked()
		{
			accountLinkController_.TryLink(CompileConstants.ANDROID ? AccountLinksConst.ANDROID_PLAY_GAMES : AccountLinksConst.IOS_GAME_CENTER);
		}

		private void HandleButton2Clicked()
		{
			accountLinkController_.TryLink(AccountLinksConst.FACEBOOK);
		}

		/// <summary>
		/// Resets both rows and then marks each linked account's row. A Facebook link fills row
		/// two, and a platform service link fills row one only on the matching build.
		/// </summary>
		private void HandleModelUpdated()
		{
			accountConnectWindow_.SetDisconnected();
			foreach (var item in accountLinksModel_.LinkedAccounts.Values)
			{
				if (CompileConstants.ANDROID && item.typeId == AccountLinksConst.ANDROID_PLAY_GAMES)
				{
					accountConnectWindow_.SetConnected(true, item.accountName);
				}

				if (CompileConstants.IOS && item.typeId == AccountLinksConst.IOS_GAME_CENTER)
				{
					accountConnectWindow_.SetConnected(true, item.accountName);
				}

				if (item.typeId == AccountLinksConst.FACEBOOK)
				{
					accountConnectWindow_.SetConnected(false, item.accountName);
				}
			}
		}

		private void HandleLinkAccountClicked()
		{
			WindowsManagerShortcut.ToggleWindow(accountConnectWindow_);
		}

		public override void Dispose()
		{
			// Everything below was set up in OnDataLoaded together with the connect window, so a
			// missing window skips the whole teardown.
			if (accountConnectWindow_ == null) return;
			accountConnectWindow_.Button1Clicked -= HandleButton1Clicked;
			accountConnectWindow_.Button2Clicked -= HandleButton2Clicked;

			accountLinkMenuButtonController_.LinkAccountClicked -= HandleLinkAccountClicked;
			accountLinksModel_.ModelUpdated -= HandleModelUpdated;
			accountLinkSelectWindow_.OnRemoteSelected -= HandleRemoteSelected;
			accountLinkController_.OnOtherAccountFound -= HandleOtherAccountFound;
			accountLinkController_.LinkNewAccount -= HandleLinkNewAccount;

			linkNewAccountWindow_.NewLinkConfirmed -= HandleNewLinkConfirmed;

			GuiModuleHolder.Remove<AccountLinkSelectWindow>();
			GuiModuleHolder.Remove<AccountConnectWindow>();
			GuiModuleHolder.Remove<LinkNewAccountWindow>();
		}
	}
}
