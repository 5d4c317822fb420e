/*
 * Joins the received items into one label line and opens the window if it is hidden; its button
 * closes the window before raising the event.
 */
using System;
using System.Linq;
using HudSystem;
using InventoryModule;
using RemoteData;
using WindowsModule;

namespace MarketModule
{
	/// <summary>
	/// Tells the player which bought items went to the mailbox; its button raises ToPostClicked and
	/// closes the window.
	/// </summary>
	public class ItemsReceivedToPostWindow : GameWindow
	{
		private readonly ItemsReceivedToPostWindowHierarchy hierarchy_;

		public event Action ToPostClicked;

		public ItemsReceivedToPostWindow()
		{
			prefabsManager.Load(PrefabHolders.MarketPrefabsHolder);
			hierarchy_ = prefabsManager.InstantiateNGUIIn<ItemsReceivedToPostWindowHierarchy>(PrefabNamesNGUI.UIItemsReceivedToPostWindow, nguiManager.SafeArea.gameObject);
			SetContent(hierarchy_.transform);
			hierarchy_.title.text = Localisations.Get(LangMap.uiMarketYouReceived);
			hierarchy_.toPostLabel.text = Localisations.Get(LangMap.uiMarketToPost);
			ButtonSet.Up(hierarchy_.toPostButton, HandleToPost, ButtonSetGroup.InWindow);
		}

		public void OpenWindow(MailStorageItemMessage[] items)
		{
			// Each item shows its artikul title or, when unknown, its objectId. For example,
			// objectId 5 with value 2 reads "5 x2", and entries are joined with commas. An empty
			// array gives empty text.
			hierarchy_.items.text = string.Join(", ", items.Select(item =>
			{
				ArtikulsEntries artikul;
				return (InventoryContentMap.Artikuls.TryGetValue(item.objectId, out artikul) ? artikul.title : item.objectId.ToString()) + " x" + item.value;
			}));
			// An already open window only gets its text updated.
			if (!Visible)
			{
				windowsManager.ToggleWindow(this);
			}
		}

		private void HandleToPost()
		{
			if (Visible)
			{
				windowsManager.ToggleWindow(this);
			}
			ToPostClicked.SafeInvoke();
		}
	}
}
