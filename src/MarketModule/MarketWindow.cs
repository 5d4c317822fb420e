/*
 * Builds one tab per store category in sort_val order plus a mailbox tab, and makes the first
 * category the default section; with no categories, FirstOrDefault gives 0. BuildLots creates a
 * button view for each lot. ShowSection is the single place that applies section_ and PostActive,
 * choosing which lots or the mailbox are visible. Every open path sets that state, calls
 * ShowSection and then brings the window forward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HudSystem;
using PlayerModule.MyPlayer;
using UnityEngine;
using WindowsModule;

namespace MarketModule
{
	/// <summary>
	/// The market: a tab for each section of the content and one for the mailbox; a section shows its
	/// lots, each a button that opens the lot's window. The first section by sort order is the default.
	/// </summary>
	public class MarketWindow : GameWindow, IMarket
	{
		private readonly MarketWindowHierarchy hierarchy_;
		private readonly int defaultSection_;
		private List<MarketItemController> items_ = new List<MarketItemController>();
		private int section_;

		public MarketWindow()
		{
			prefabsManager.Load(PrefabHolders.MarketPrefabsHolder);
			hierarchy_ = prefabsManager.InstantiateNGUIIn<MarketWindowHierarchy>(PrefabNamesNGUI.UIMarketWindow, nguiManager.SafeArea.gameObject);
			SetContent(hierarchy_.transform);
			foreach (StoreCategoriesEntries category in MarketContentMap.StoreCategories.Values.OrderBy(category => category.sort_val))
			{
				// Copied into a local so that each tab's lambda opens its own category.
				int id = category.id;
				AddTab("Section" + id, Localisations.Get(category.title), () => OpenSection(id));
			}
			AddTab("SectionPost", Localisations.Get(LangMap.uiPost), OpenPostSection);
			hierarchy_.postEmpty.text = Localisations.Get(LangMap.uiPostEmpty);
			// Uses the same ordering as the tabs, so the default section is the first tab.
			defaultSection_ = section_ = MarketContentMap.StoreCategories.Values.OrderBy(category => category.sort_val)
				.Select(category => category.id).FirstOrDefault();
		}

		public bool PostActive { get; private set; }

		/// <summary>
		/// Puts a view of each lot in the window, named "Lot" and the lot id.
		/// </summary>
		public void BuildLots(List<MarketItemController> items)
		{
			items_ = items;
			foreach (MarketItemController item in items)
			{
				MarketItemHierarchy view = prefabsManager.InstantiateNGUIIn<MarketItemHierarchy>(PrefabNamesNGUI.UIMarketItem, hierarchy_.lots.gameObject);
				view.gameObject.name = "Lot" + item.Entry.id;
				// A per-iteration copy, so each button opens its own lot.
				MarketItemController lot = item;
				ButtonSet.Up(view.GetComponent<UIButton>(), () => lot.OpenItemWindow(false), ButtonSetGroup.InWindow);
				item.SetView(view);
			}
			ShowSection();
		}

		/// <summary>
		/// Shows every lot's current state and lays out the lots and the mailbox.
		/// </summary>
		public void UpdateGrids(bool post)
		{
			foreach (MarketItemController item in items_)
			{
				item.Refresh();
			}
			ShowSection();
		}

		public void SetPostItem(PostItemController postItem)
		{
			// After the item joins the post grid, ShowSection recomputes the empty label from the
			// grid's child count.
			postItem.SetParent(hierarchy_.post.transform, hierarchy_.postScrollView);
			ShowSection();
		}

		public void OpenPostWindow()
		{
			OpenPostSection();
		}

		public void OpenSection(int id)
		{
			section_ = id;
			// Choosing a section always leaves the mailbox.
			PostActive = false;
			ShowSection();
			Open();
		}

		public void OpenMoneySection()
		{
			OpenSection(StoreCategoryMap.MONEY);
		}

		public void OpenEquipmentSection()
		{
			OpenSection(StoreCategoryMap.EQUIPMENT);
		}

		public void OpenSuppliesSection()
		{
			OpenSection(StoreCategoryMap.SUPPLY);
		}

		public void OpenDefaultSection()
		{
			OpenSection(defaultSection_);
		}

		public void OpenPostSection()
		{
			// section_ stays as it was; its lots are hidden only through PostActive.
			PostActive = true;
			ShowSection();
			Open();
		}

		private void Open()
		{
			// Acts only when the window is hidden or behind another one.
			if (!Visible || !IsFront)
			{
				windowsManager.BringForward(this);
			}
		}

		private void ShowSection()
		{
			foreach (MarketItemController item in items_)
			{
				// Lots that have no view yet are skipped.
				if (item.View != null)
				{
					item.View.gameObject.SetActive(!PostActive && item.InCategory(section_));
				}
			}
			hierarchy_.lots.gameObject.SetActive(!PostActive);
			hierarchy_.post.gameObject.SetActive(PostActive);
			hierarchy_.postEmpty.gameObject.SetActive(PostActive && hierarchy_.post.transform.childCount == 0);
			// Tells the grids to lay out again, since the set of active children may have changed.
			hierarchy_.lots.repositionNow = true;
			hierarchy_.post.repositionNow = true;
		}

		private void AddTab(string name, string title, Action action)
		{
			// Each tab is a bare object with a label and a button, on the window's layer.
			var tab = new GameObject(name, typeof(UILabel), typeof(UIButton));
			tab.layer = hierarchy_.gameObject.layer;
			tab.transform.SetParent(hierarchy_.sections.transform, false);
			tab.GetComponent<UILabel>().text = title;
			ButtonSet.Up(tab.GetComponent<UIButton>(), action, ButtonSetGroup.InWindow);
			hierarchy_.sections.repositionNow = true;
		}
	}
}
