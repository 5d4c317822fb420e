using System;
using HudSystem;
using NguiTools;
using WindowsModule;

namespace AccountLinkViewModule
{
	/// <summary>
	/// Asks the player to confirm linking a service account with the current profile: the account's
	/// name and service icon beside the profile's nickname and level. Yes closes the window and
	/// raises NewLinkConfirmed; No only closes it.
	/// </summary>
	public class LinkNewAccountWindow : GameWindow
	{
		private LinkNewAccountWindowHierarchy hierarchy_;

		public event Action NewLinkConfirmed;

		public LinkNewAccountWindow() : base(false)
		{
			prefabsManager.Load(PrefabHolders.AccountLinkViewModule);

			hierarchy_ = prefabsManager.InstantiateNGUIIn<LinkNewAccountWindowHierarchy>(
				PrefabNamesNgui.LinkNewAccountWindow, nguiManager.SafeArea.gameObject);

			ButtonSet.Up(hierarchy_.buttonYes, HandleYes, ButtonSetGroup.InWindow);
			ButtonSet.Up(hierarchy_.buttonNo, WindowsManager.Close, ButtonSetGroup.InWindow);

			SetContent(hierarchy_.transform);

			hierarchy_.title.text = Localisations.Get("UI_AccountsWindowTitle");
			hierarchy_.description.text = Localisations.Get("UI_LinkNewAccountDescription");
			hierarchy_.warning.text = Localisations.Get("UI_LinkNewAccountWarning");
			hierarchy_.buttonYesLabel.text = Localisations.Get("UI_Yes");
			hierarchy_.buttonNoLabel.text = Localisations.Get("UI_No");
		}

		public void OpenWindow(string nickName, int level, string accountName, int typeId)
		{
			hierarchy_.playerName.text = nickName;
			hierarchy_.playerLevel.text = "UI_FormatLevel".Special<string, int>(level);
			hierarchy_.accountName.text = accountName;
			hierarchy_.accountIcon.spriteName = AccountLinkViewController.GetIconByType(typeId);

			Open();
		}

		private void HandleYes()
		{
			WindowsManager.Close();
			NewLinkConfirmed.SafeInvoke();
		}
	}
}
