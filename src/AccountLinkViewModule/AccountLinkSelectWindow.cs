/*
 * Shows the profile now in play beside another profile already tied to the external account being
 * linked, and lets the user switch to the remote one. Only the remote card has a working button.
 * Choosing it closes the window and raises OnRemoteSelected. Static texts are set once in the
 * constructor, and OpenWindow fills both cards before showing the window.
 */
using System;
using SolleTo.Utils.Unity;
using GuiElementsModule;
using HudSystem;
using NguiTools;
using WindowsModule;
using PlayerModule;

namespace AccountLinkViewModule
{
	public class AccountLinkSelectWindow : GameWindow
	{
		private NguiManager nguiManager_;

		private AccountLinkSelectWindowHierarchy hierarchy_;

		private AccountLinkSelectItemHierarchy itemCurrentHierarchy_;

		private AccountLinkSelectItemHierarchy itemRemoteHierarchy_;

		/// <summary>
		/// Starts as an empty delegate, so it can be invoked with no null check even if nothing
		/// subscribed.
		/// </summary>
		public event Action OnRemoteSelected = delegate { };

		public AccountLinkSelectWindow() : base(GameWindows.AccountLinkSelect, false) 
		{
			GetSharedObject(out nguiManager_);

			prefabsManager.Load(PrefabHolders.AccountLinkViewModule);

			hierarchy_ = prefabsManager.InstantiateNGUIIn<AccountLinkSelectWindowHierarchy>(
				PrefabNamesNgui.AccountLinkSelectWindow, nguiManager_.SafeArea.gameObject);

			itemCurrentHierarchy_ = prefabsManager.InstantiateNGUIIn<AccountLinkSelectItemHierarchy>(
				PrefabNamesNgui.AccountLinkSelectItem, hierarchy_.holderCurrent.gameObject);
			// Hiding this button leaves the remote card as the only one that can be picked.
			itemCurrentHierarchy_.button.gameObject.SetActive(false);

			itemRemoteHierarchy_ = prefabsManager.InstantiateNGUIIn<AccountLinkSelectItemHierarchy>(
				PrefabNamesNgui.AccountLinkSelectItem, hierarchy_.holderRemote.gameObject);

			ButtonSet.Up(itemRemoteHierarchy_.button, SelectRemoteProfile, ButtonSetGroup.InWindow);
			
			SetContent(hierarchy_.transform);

			hierarchy_.title.text = "UI_AccountsWindowTitle".Special<string>();
			hierarchy_.description.text = "UI_AccountsProfilesConflictDescription".Special<string>();
			hierarchy_.LabelCurrent.text = "UI_CurrentAccount".Special<string>();
			hierarchy_.LabelRemote.text = "UI_AnotherAccount".Special<string>();

			itemRemoteHierarchy_.buttonLabel.text = "UI_UseAccount".Special<string>();
		}

		/// <summary>
		/// Money is shown as hard currency, and each card's icon comes from GetIconByType with its
		/// own account type.
		/// </summary>
		public void OpenWindow(string nickName, int level, int money, int accountType, string otherAccountName, int otherAccountLevel, int otherAccountMoney, int remoteAccountType, bool newLink)
		{
			itemCurrentHierarchy_.nickname.text = nickName;
			itemCurrentHierarchy_.level.text = "UI_FormatLevel".Special<string, int>(level);
			itemCurrentHierarchy_.money.Set(BriefAmountInfo.GetHardCurrency(money));
			itemCurrentHierarchy_.serviceIcon.spriteName = AccountLinkViewController.GetIconByType(accountType);

			itemRemoteHierarchy_.nickname.text = otherAccountName;
			itemRemoteHierarchy_.level.text = "UI_FormatLevel".Special<string, int>(otherAccountLevel);
			itemRemoteHierarchy_.money.Set(BriefAmountInfo.GetHardCurrency(otherAccountMoney));
			itemRemoteHierarchy_.serviceIcon.spriteName = AccountLinkViewController.GetIconByType(remoteAccountType);

			Open();
		}

		private void SelectRemoteProfile()
		{
			WindowsManager.Close();
			OnRemoteSelected();
		}

	}
}
