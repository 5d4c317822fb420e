using System;
using System.Collections.Generic;
using System.Linq;
using InventoryModule;
using LastCraftMoneyModule;
using SolleTo.ContentConfigs;
using MoneyModule;
using SolleTo.Infrastructure;

namespace MarketModule
{
	/// <summary>
	/// One store lot in the market: what it sells and for what, whether the player may buy it now
	/// (level, timed sale), its sections, and its view in the market window once the window has made
	/// one.
	/// </summary>
	public class MarketItemController : IDisposable
	{
		private readonly MarketManager manager_;
		private MarketItemHierarchy view_;
		private int playerLevel_;
		private int saleStart_;
		private int saleEnd_;
		private string realPrice_;
		private string oldPrice_;

		public MarketItemController(MarketManager manager, StoreLotsEntries entry)
		{
			manager_ = manager;
			Entry = entry;
			Categories = MarketContentMap.StoreLotCategories.Values
				.Where(row => row.lot_id == entry.id && MarketContentMap.StoreCategories.ContainsKey(row.category_id))
				.Select(row => new LotCategory(row) { category = MarketContentMap.StoreCategories[row.category_id] })
				.ToList();
		}

		public StoreLotsEntries Entry { get; private set; }

		public List<LotCategory> Categories { get; private set; }

		public bool Bought { get; set; }

		public MarketItemState State
		{
			get { return playerLevel_ < Entry.level ? MarketItemState.LockedByLevel : OnSale ? MarketItemState.AvailableTemporarily : MarketItemState.Available; }
		}

		public bool Enabled
		{
			get { return State == MarketItemState.Available || State == MarketItemState.AvailableTemporarily; }
		}

		public bool IsSkin
		{
			get { return Entry.skin_id > 0; }
		}

		public MarketSkinState SkinState
		{
			get { return manager_.GetSkinState(Entry.skin_id); }
		}

		public bool IsMoney
		{
			get { return Entry.money_total > 0; }
		}

		public bool IsInApp
		{
			get { return InappEntry != null; }
		}

		public InappsEntries InappEntry
		{
			get { return Entry.inapp; }
		}

		public InappsEntries InappOldEntry
		{
			get { return Entry.inapp_old; }
		}

		public bool OnSale
		{
			get
			{
				int now = Shared.Get<TimeManager>().CurrentTimestamp;
				return saleStart_ <= now && now < saleEnd_;
			}
		}

		public bool OnSaleTwoInapps
		{
			get { return OnSale && InappOldEntry != null; }
		}

		/// <summary>
		/// What the lot gives: the money, the skin, or the artikul and how many.
		/// </summary>
		public string Title
		{
			get
			{
				if (IsMoney)
				{
					return Entry.money_total + " " + (MoneyType) MoneyTypesContentMap.MoneySettings.crystalId;
				}
				if (IsSkin)
				{
					return Localisations.Get(LangMap.uiTabSkins) + " " + Entry.skin_id;
				}
				ArtikulsEntries artikul;
				return (InventoryContentMap.Artikuls.TryGetValue(Entry.artikul_id, out artikul) ? artikul.title : Entry.artikul_id.ToString())
					+ " x" + Entry.count;
			}
		}

		/// <summary>
		/// A pack's price from the store (the content's until the store gives one), or the in-game price.
		/// </summary>
		public string PriceText
		{
			get
			{
				if (IsInApp)
				{
					return realPrice_ ?? InappEntry.price + " " + InappEntry.currency;
				}
				return Entry.price + " " + (MoneyType) Entry.price_type;
			}
		}

		public string OldPriceText
		{
			get { return oldPrice_; }
		}

		public MarketItemHierarchy View
		{
			get { return view_; }
		}

		public bool InCategory(int categoryId)
		{
			return Categories.Any(category => category.category.id == categoryId);
		}

		public bool RecommendedForDeath(bool byResource)
		{
			return BitMath.GetBit(Entry.recommended, byResource ? 1 : 0);
		}

		public void SetView(MarketItemHierarchy view)
		{
			view_ = view;
			Refresh();
		}

		public void SetViewIcon()
		{
			if (view_ != null)
			{
				view_.icon.spriteName = Entry.icon;
			}
		}

		public void SetPlayerLevel(int level)
		{
			playerLevel_ = level;
			Refresh();
		}

		public void SetOnSaleByTime(int start, int end)
		{
			saleStart_ = start;
			saleEnd_ = end;
			Refresh();
		}

		public void UpdateRealPrice(string price, float priceFloat)
		{
			realPrice_ = price;
			Refresh();
		}

		public void UpdateOldPrice(string price, float priceFloat)
		{
			oldPrice_ = price;
			Refresh();
		}

		/// <summary>
		/// Opens the lot's window (for several items, a chance, or one item), with the market behind
		/// it when showMarket is set.
		/// </summary>
		public void OpenItemWindow(bool showMarket)
		{
			if (showMarket)
			{
				HudSystem.GuiModuleHolder.Get<MarketWindow>().OpenDefaultSection();
			}
			switch (Entry.lot_type)
			{
				case 1:
					HudSystem.GuiModuleHolder.Get<MultiItemsMarketWindow>().OpenWindow(this);
					break;
				case 2:
					HudSystem.GuiModuleHolder.Get<ChanceItemsMarketWindow>().OpenWindow(this);
					break;
				default:
					HudSystem.GuiModuleHolder.Get<OneMarketItemWindow>().OpenWindow(this);
					break;
			}
		}

		/// <summary>
		/// Shows the lot's title, price (with the usual one during a sale) and, when it cannot be
		/// bought now, its state in its view.
		/// </summary>
		public void Refresh()
		{
			if (view_ == null)
			{
				return;
			}
			view_.title.text = Title;
			view_.price.text = OldPriceText == null || !OnSaleTwoInapps ? PriceText : PriceText + " (" + OldPriceText + ")";
			view_.state.text = Enabled ? string.Empty : State.ToString();
		}

		public void Dispose()
		{
			if (view_ != null)
			{
				UnityEngine.Object.Destroy(view_.gameObject);
				view_ = null;
			}
		}
	}
}
