/*
 * Builds a two-row window for linking the game to external accounts. The first row is for the
 * platform game service (Play Games on Android, Game Center otherwise) and the second is for
 * Facebook. Button presses are only passed on as Button1Clicked and Button2Clicked; the window
 * performs no linking itself. Callers reset both rows with SetDisconnected, then mark linked rows
 * with SetConnected.
 */
using System;
using SolleTo.Utils.Unity;
using GuiElementsModule;
using HudSystem;
using NguiTools;
using WindowsModule;

namespace AccountLinkViewModule
{
	public class AccountConnectWindow : GameWindow
	{
		private NguiManager nguiManager_;

		private AccountConnectWindowHierarchy hierarchy_;

		private AccountConnectItemHierarchy item1Hierarchy_;

		private AccountConnectItemHierarchy item2Hierarchy_;

		/// <summary>
		/// The item rows must be created after the window hierarchy, since they are placed under
		/// its holder1 and holder2 widgets.
		/// </summary>
		public AccountConnectWindow() : base(GameWindows.AccountLink) 
		{
			GetSharedObject(out nguiManager_);

			prefabsManager.Load(PrefabHolders.AccountLinkViewModule);

			hierarchy_ = prefabsManager.InstantiateNGUIIn<AccountConnectWindowHierarchy>(
				PrefabNamesNgui.AccountConnectWindow, nguiManager_.SafeArea.gameObject);

			item1Hierarchy_ = prefabsManager.InstantiateNGUIIn<AccountConnectItemHierarchy>(
				PrefabNamesNgui.AccountConnectItem, hierarchy_.holder1.gameObject);
			
			item2Hierarchy_ = prefabsManager.InstantiateNGUIIn<AccountConnectItemHierarchy>(
				PrefabNamesNgui.AccountConnectItem, hierarchy_.holder2.gameObject);

			ButtonSet.Up(item1Hierarchy_.button, OnButton1Clicked, ButtonSetGroup.InWindow);
			ButtonSet.Up(item2Hierarchy_.button, OnButton2Clicked, ButtonSetGroup.InWindow);
			
			SetContent(hierarchy_.transform);

			hierarchy_.title.text = Localisations.Get("UI_AccounsWindowTitle");
			hierarchy_.description.text = Localisations.Get("UI_AccountsWindowDescription");

			// The row one icon depends on the build platform; the row two icon is always
			// Facebook's.
			item1Hierarchy_.serviceIcon.spriteName = AccountLinkViewController.GetIconByType(CompileConstants.ANDROID ? AccountLinksConst.ANDROID_PLAY_GAMES : AccountLinksConst.IOS_GAME_CENTER);
			item1Hierarchy_.serviceIcon.MakePixelPerfect();

			item2Hierarchy_.serviceIcon.spriteName = AccountLinkViewController.GetIconByType(AccountLinksConst.FACEBOOK);
			item2Hierarchy_.serviceIcon.MakePixelPerfect();
		}

		public event Action Button1Clicked;

		public event Action Button2Clicked;

		/// <summary>
		/// Greys out the chosen row's button, shows its done icon, and writes the account name;
		/// true picks row one and false picks row two. The other row is left as it is, so call
		/// SetDisconnected first to clear state left from an earlier update.
		/// </summary>
		public void SetConnected(bool first, string accountName)
		{
			ButtonsUtil.ChangeVisualState(first ? item1Hierarchy_.button : item2Hierarchy_.button, false);
			GameObjectUtils.SwitchActive((first ? item1Hierarchy_.doneIcon : item2Hierarchy_.doneIcon).gameObject, true);

			if (first)
			{
				item1Hierarchy_.accountNameLabel.text = accountName;
				item1Hierarchy_.buttonLabel.text = Localisations.Get("UI_AccountConnected");
			}
			else
			{
				item2Hierarchy_.accountNameLabel.text = accountName;
				item2Hierarchy_.buttonLabel.text = Localisations.Get("UI_AccountConnected");
			}
		}

		/// <summary>
		/// Returns both rows to the unlinked look: connect label, empty name, hidden done icon and
		/// enabled button.
		/// </summary>
		public void SetDisconnected()
		{
			item1Hierarchy_.buttonLabel.text = Localisations.Get("UI_AccountConnect");
			item2Hierarchy_.buttonLabel.text = Localisations.Get("UI_AccountConnect");

			item1Hierarchy_.accountNameLabel.text = string.Empty;
			item2Hierarchy_.accountNameLabel.text = string.Empty;

			item1Hierarchy_.doneIcon.gameObject.SwitchActive(false);
			item2Hierarchy_.doneIcon.gameObject.SwitchActive(false);

			ButtonsUtil.ChangeVisualState(item1Hierarchy_.button, true);
			ButtonsUtil.ChangeVisualState(item2Hierarchy_.button, true);
		}

		private void OnButton1Clicked()
		{
			Button1Clicked.SafeInvoke();
		}

		private void OnButton2Clicked()
		{
			Button2Clicked.SafeInvoke();
		}
	}
}
