using System;
using HudSystem;
using WindowsModule;

namespace MarketModule
{
	/// <summary>
	/// A lot's window: what the lot gives and its price; the buy button raises ButtonPressed with the
	/// lot and closes the window.
	/// </summary>
	public abstract class MarketLotWindow : GameWindow
	{
		protected readonly MarketLotWindowHierarchy hierarchy;
		private MarketItemController item_;

		public event Action<MarketItemController> ButtonPressed;

		protected MarketLotWindow(string prefabName)
		{
			prefabsManager.Load(PrefabHolders.MarketPrefabsHolder);
			hierarchy = prefabsManager.InstantiateNGUIIn<MarketLotWindowHierarchy>(prefabName, nguiManager.SafeArea.gameObject);
			SetContent(hierarchy.transform);
			ButtonSet.Up(hierarchy.buyButton, HandleBuy, ButtonSetGroup.InWindow);
		}

		public void OpenWindow(MarketItemController item)
		{
			item_ = item;
			hierarchy.title.text = item.Title;
			hierarchy.price.text = item.PriceText;
			hierarchy.buyLabel.text = Localisations.Get(LangMap.uiMarketBuyFor) + " " + item.PriceText;
			SetNote(item);
			if (!Visible || !IsFront)
			{
				windowsManager.ToggleWindow(this);
			}
		}

		/// <summary>
		/// The line above the lot; none by default.
		/// </summary>
		protected virtual void SetNote(MarketItemController item)
		{
			hierarchy.note.text = string.Empty;
		}

		private void HandleBuy()
		{
			MarketItemController item = item_;
			ButtonPressed.SafeInvoke(item);
			if (Visible && IsFront)
			{
				windowsManager.ToggleWindow(this);
			}
		}
	}
}
