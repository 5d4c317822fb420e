/*
 * Builds the in-game market and routes buy requests, mail items and store discounts between the
 * player, purchase and sync models and the market windows. Init must run before OnDataLoaded,
 * because Init creates the lot list and the post-item dictionary that the handlers fill.
 * OnDataLoaded resolves the shared services, subscribes to their events, registers the windows and
 * creates one MarketItemController per store lot. Every buy button ends in TrySendBuyLot, which
 * switches an owned skin, routes an in-app lot by market mode, or raises SendBuyLot for a currency
 * lot. Mail items are kept in PostItems by item id and mirrored into the mail notification count,
 * and discounts are applied to the matching lot before prices are refreshed.
 */
using System;
using System.Collections.Generic;
using Authorization;
using BankModule;
using SolleTo.Infrastructure;
using SolleTo.Utils;
using DG.Tweening;
using GameNotificationsModule;
using InventoryModule;
using MarketOnlineModule;
using MoneyModule;
using PlayerModule;
using PlayerModule.MyPlayer;
using PopUpModule;
using PurchasesModule;
using ShopModule;
using UnityEngine;
using WindowsModule;
using Random = UnityEngine.Random;

namespace MarketModule
{
	public class MarketManager : SharedObject
	{
		/// <summary>
		/// Filled once in OnDataLoaded in StoreLots enumeration order. Every lookup by lot id walks
		/// this list and stops at the first match.
		/// </summary>
		public List<MarketItemController> MarketItems { get; private set; }
		/// <summary>
		/// Keyed by the mail message's itemId, so a repeated message for the same id updates the
		/// existing controller instead of adding another one.
		/// </summary>
		public Dictionary<int, PostItemController> PostItems { get; private set; }

		/// <summary>
		/// When false, IsMarketAvailable fails, and TrySendBuyLot then returns before doing
		/// anything else.
		/// </summary>
		public bool enable = true;

		private OneMarketItemWindow oneMarketItemWindow_;
		private MultiItemsMarketWindow multiItemsMarketWindow_;
		private ChanceItemsMarketWindow chanceItemsMarketWindow_;
		private InsufficientMoneyWindow insufficientMoneyWindow_;
		private ItemsReceivedToPostWindow itemsReceivedToPostWindow_;
		private ShopHud shopHud_;
		private MarketWindow marketWindow_;

		private PurchaseNotificator notificator_;
		private MarketSyncModel marketSyncModel_;
		private MyPlayerModel myPlayerModel_;
		private TimeManager timeManager_;
		private PurchasesManager purchasesManager_;
		private PlayerSkinsManager playerSkinsManager_;

		private MarketMode marketMode_;
		private GameNotification mailNotification_;
		private NotificationWidget shopNotificationWidget_;

		/// <summary>
		/// Skin id of the lot last sent to purchase, or 0 for a non-skin lot. OnPurchaseCompleted
		/// uses it to grant the skin and then resets it to 0.
		/// </summary>
		private int currentSkinId_;

		public event Action OnTemporarySaleChanged;
		public event Action<int> TryBuyFuel;
		public event Action<MarketItemController> SendBuyLot;
		public event Action<PurchaseSaveData> SendBuyInappLot;

		public override void Init()
		{
			// Release is kept only outside the editor with release content. The editor with
			// release content gives ReleaseEditor, and every other combination gives Test.
			marketMode_ = MarketMode.Release;

			if (CompileConstants.EDITOR && CompileConstants.CONTENT_IS_RELEASE)
			{
				marketMode_ = MarketMode.ReleaseEditor;
			}
			else if (!CompileConstants.CONTENT_IS_RELEASE || CompileConstants.EDITOR)
			{
				marketMode_ = MarketMode.Test;
			}

			MarketItems = new List<MarketItemController>();
			PostItems = new Dictionary<int, PostItemController>();
		}

		public override void OnDataLoaded()
		{
			GetSharedObject(out myPlayerModel_);
			GetSharedObject(out timeManager_);
			GetSharedObject(out purchasesManager_);
			GetSharedObject(out playerSkinsManager_);
			GetSharedObject(out notificator_);
			SyncModelsManager.Get(out marketSyncModel_);

			purchasesManager_.PurchaseCompleted += HandlePurchaseCompleted;

			myPlayerModel_.money.InsufficientMoney += HandleInsufficientMoney;

			// Both level events feed the new level straight into every lot.
			myPlayerModel_.model.experience.LevelChanged += UpdateViewByLevel;
			myPlayerModel_.model.experience.InitialLevelChanged += UpdateViewByLevel;

			marketSyncModel_.Synchronized += HandleSynchronized;
			marketSyncModel_.MailStorageItemsChanged += HandleMailItemChanged;
			marketSyncModel_.StoreDiscountsChanged += HandleDiscountChanged;

			marketWindow_ = HudSystem.GuiModuleHolder.AddAlias<MarketWindow, IMarket>();
			oneMarketItemWindow_ = HudSystem.GuiModuleHolder.Add<OneMarketItemWindow>();
			multiItemsMarketWindow_ = HudSystem.GuiModuleHolder.Add<MultiItemsMarketWindow>();
			chanceItemsMarketWindow_ = HudSystem.GuiModuleHolder.Add<ChanceItemsMarketWindow>();
			insufficientMoneyWindow_ = HudSystem.GuiModuleHolder.Add<InsufficientMoneyWindow>();
			itemsReceivedToPostWindow_ = HudSystem.GuiModuleHolder.Add<ItemsReceivedToPostWindow>();

			// The const is false, so the shop HUD is created only when the player entity has
			// marketAvailable equal to 1.
			const bool handleInstead7DayShopChange = false;
			if (handleInstead7DayShopChange ||
				PlayerContentMap.PlayerEntity.marketAvailable == 1)
			{
				shopHud_ = HudSystem.GuiModuleHolder.Add<ShopHud>();
			}

			// Each of the four purchase windows hands its lot to the same buy path.
			oneMarketItemWindow_.ButtonPressed += TrySendBuyLot;
			multiItemsMarketWindow_.ButtonPressed += TrySendBuyLot;
			chanceItemsMarketWindow_.ButtonPressed += TrySendBuyLot;
			insufficientMoneyWindow_.ButtonPressed += TrySendBuyLot;

			itemsReceivedToPostWindow_.ToPostClicked += OnToPostClicked;

			foreach (StoreLotsEntries entry in MarketContentMap.StoreLots.Values)
			{
				MarketItemController marketItem = new MarketItemController(this, entry);

				MarketItems.Add(marketItem);
			}

			marketWindow_.BuildLots(MarketItems);
			marketWindow_.ViewChanged += OnMarketViewChanged;

			// Notification 2 is taken as the mail counter, and its widget is placed on the shop
			// button.
			if (Shared.TryGet(out GameNotificationsManager notificationsManager))
			{
				mailNotification_ = notificationsManager.Get(2);
				shopNotificationWidget_ = new NotificationWidget(shopHud_.shopButton.notificationContainer, mailNotification_);
			}

			// Applies the mail items and discounts the sync model already holds. It then sets
			// every lot to the current level, redraws the grids, and loads store prices if the
			// purchases manager is already connected.
			HandleSynchronized();
			UpdateItemsDetails(true);
			// UpdateItemsPrices does nothing while disconnected, so it runs again whenever the
			// connection comes up.
			purchasesManager_.OnConnected += UpdateItemsPrices;
			UpdateItemsPrices();
		}

		public MarketSkinState GetSkinState(int skinId)
		{
			// The worn skin is checked first, so it reports SelectedSkin whether or not Skins
			// lists it. A skin missing from Skins, or a null Skins, gives None.
			if (myPlayerModel_.model.SkinId == skinId)
			{
				return MarketSkinState.SelectedSkin;
			}

			if (!ReferenceEquals(playerSkinsManager_.Skins, null) && playerSkinsManager_.Skins.TryGetValue(skinId, out var skinsEntryView))
			{
				return skinsEntryView.isBought
					? MarketSkinState.BoughtSkin
					: MarketSkinState.AvailableSkin;
			}

			return MarketSkinState.None;
		}

		public void InvokeOnTempSaleChanged()
		{
			// Grids are redrawn before the event is raised, so subscribers see the refreshed
			// window.
			if (marketWindow_ != null)
			{
				marketWindow_.UpdateGrids(false);
			}

			OnTemporarySaleChanged.SafeInvoke();
		}

		public void TryOpenLotWindowOrCategory(int storeLot, int storeCategoryId)
		{
			// A positive lot id takes precedence. If no lot has that id, nothing opens, and the
			// category is not tried either.
			if (storeLot > 0 && !ReferenceEquals(MarketItems, null))
			{
				foreach (MarketItemController item in MarketItems)
				{
					if (item.Entry.id == storeLot)
					{
						item.OpenItemWindow(false);
						return;
					}
				}
			}
			else if (storeCategoryId > 0 && marketWindow_ != null)
			{
				marketWindow_.OpenSection(storeCategoryId);
			}
		}

		public MarketItemController GetRecommendedItem(bool byResource)
		{
			List<MarketItemController> recomendedItems = new List<MarketItemController>();
			for (int index = 0; index < MarketItems.Count; index++)
			{
				MarketItemController item = MarketItems[index];
				// Only enabled lots that report themselves as recommended are collected.
				if (item.Enabled && item.RecommendedForDeath(byResource))
				{
					recomendedItems.Add(item);
				}
			}

			if (recomendedItems.Count == 0)
			{
				return null;
			}

			// The int overload of Random.Range excludes its upper bound, so the index stays in
			// range. With 3 candidates it returns 0, 1 or 2.
			return recomendedItems[Random.Range(0, recomendedItems.Count)];
		}

		private void OnToPostClicked()
		{
			marketWindow_.OpenPostWindow();
		}

		private void UpdateItemsPrices()
		{
			// Store prices are applied only in Release mode with a live store connection. The
			// editor and test modes keep their content prices.
			if (marketMode_ != MarketMode.Release || !purchasesManager_.Connected)
			{
				return;
			}

			// For each store product, its price is refreshed and then copied to every in-app lot
			// whose current entry id matches it.
			for (int index = 0; index < purchasesManager_.StoreInApps.Count; index++)
			{
				StoreInApp entry = purchasesManager_.StoreInApps[index];

				purchasesManager_.UpdateInappPrice(entry);

				for (int lot = 0; lot < MarketItems.Count; lot++)
				{
					MarketItemController item = MarketItems[lot];

					if (!item.IsInApp)
					{
						continue;
					}

					if (item.InappEntry.id == entry.id)
					{
						item.UpdateRealPrice(entry.price, entry.priceFloat);
					}

					// A lot on sale with two in-app entries also takes the price of its old entry
					// as the crossed-out price. A single product can fill both roles on different
					// lots.
					if (item.OnSaleTwoInapps &&
						item.InappOldEntry.id == entry.id)
					{
						item.UpdateOldPrice(entry.price, entry.priceFloat);
					}
				}
			}
		}

		private bool lotsIconsSetted;
		private void OnMarketViewChanged(object sender, BoolEventArguments e)
		{
			if (marketWindow_.Visible)
			{
				// Lot icons are set only on the first time the window becomes visible. Later
				// openings only reconnect, refresh the notifier and update prices.
				if (!lotsIconsSetted) 
				{
					lotsIconsSetted = true;
					for (int index = 0; index < MarketItems.Count; index++)
					{
						MarketItemController item = MarketItems[index];
						item.SetViewIcon();
					}
				}

				purchasesManager_.TryConnectToMarket();
				UpdateMarketNotifier();
				UpdateItemsPrices();
			}
		}

		public bool IsMarketAvailable(bool report = true)
		{
			if (!enable)
			{
				if (report) Exc.Report(3602);
				return false;
			}
			return true;
		}

		private void HandleInsufficientMoney(int insufficientAmount, int moneyType)
		{
			// For crystals, the first candidate ends up as the money lot with the smallest
			// money_total above the shortfall. The second ends up as the lot with the largest
			// money_total at or below it. With lots of 100, 500 and 1000 and a shortfall of 300,
			// the window offers 500. With a shortfall of 2000, it falls back to 1000.
			if (moneyType == MoneyTypesContentMap.MoneySettings.crystalId)
			{
				MarketItemController itemWithMaxPriceLessThenAmount = null;
				MarketItemController itemWithMinPriceMoreThenAmount = null;
				for (int index = 0; index < MarketItems.Count; index++)
				{
					MarketItemController item = MarketItems[index];
					if (item.IsMoney)
					{
						if (item.Entry.money_total > insufficientAmount)
						{
							if (itemWithMaxPriceLessThenAmount == null
								|| itemWithMaxPriceLessThenAmount.Entry.money_total > item.Entry.money_total)
							{
								itemWithMaxPriceLessThenAmount = item;
							}
						}
						else if (itemWithMinPriceMoreThenAmount == null
								 || itemWithMinPriceMoreThenAmount.Entry.money_total < item.Entry.money_total)
						{
							itemWithMinPriceMoreThenAmount = item;
						}
					}
				}

				if (itemWithMaxPriceLessThenAmount != null)
				{
					insufficientMoneyWindow_.OpenWindow(itemWithMaxPriceLessThenAmount);
				}
				else if (itemWithMinPriceMoreThenAmount != null)
				{
					insufficientMoneyWindow_.OpenWindow(itemWithMinPriceMoreThenAmount);
				}
				else
				{
					Exc.Report(3401, null, this, "No suitable money inapp found " + moneyType);
				}
			}
			else if (moneyType == 4)
			{
				TryBuyFuel.SafeInvoke(insufficientAmount);
			}
			else
			{
				Exc.Report(3401, null, this, "Money Type " + moneyType);
			}
		}

		public void OpenitemsReceivedToPostWindow(RemoteData.MailStorageItemMessage[] mailStorageNewItems)
		{
			// Open purchase windows are closed even when the array is null or empty and no post
			// window follows.
			CloseMarketRelatedWindows();
			if (mailStorageNewItems != null
				&& mailStorageNewItems.Length > 0
				)
			{
				itemsReceivedToPostWindow_.OpenWindow(mailStorageNewItems);
			}
		}

		private void CloseMarketRelatedWindows()
		{
			if (oneMarketItemWindow_.Visible)
			{
				WindowsManagerShortcut.ToggleWindow(oneMarketItemWindow_);
			}

			if (multiItemsMarketWindow_.Visible)
			{
				WindowsManagerShortcut.ToggleWindow(multiItemsMarketWindow_);
			}

			if (chanceItemsMarketWindow_.Visible)
			{
				WindowsManagerShortcut.ToggleWindow(chanceItemsMarketWindow_);
			}

			if (insufficientMoneyWindow_.Visible)
			{
				WindowsManagerShortcut.ToggleWindow(insufficientMoneyWindow_);
			}
		}

		/// <summary>
		/// Sets every lot to the given level and then redraws the grids.
		/// </summary>
		private void UpdateItemsDetails(int level)
		{
			UpdateViewByLevel(level);
			marketWindow_.UpdateGrids(false);
		}

		private void UpdateViewByLevel(int level)
		{
			foreach (MarketItemController item in MarketItems)
			{
				item.SetPlayerLevel(level);
			}
		}

		public void UpdateItemsDetails(bool grids = true)
		{
			// The level is read from the player model at call time. With grids false, only the
			// lots are updated and the window is left as is.
			int level = myPlayerModel_.model.experience.Level;

			if (grids)
			{
				UpdateItemsDetails(level);
			}
			else
			{
				UpdateViewByLevel(level);
			}
		}

		public void RemoveMailItem(int itemId)
		{
			// An unknown id skips the removal, but the notifier count is still refreshed.
			if (PostItems.TryGetValue(itemId, out PostItemController postItemController))
			{
				PostItems.Remove(itemId);
				postItemController.Dispose();
				marketWindow_.UpdateGrids(true);

				// SnapValue is set only after an actual removal, using the count after the
				// removal.
				mailNotification_.SnapValue = PostItems.Count;
			}

			UpdateMarketNotifier();
		}

		private void HandleMailItemChanged(RemoteData.MailStorageItemMessage mailStorageMessage)
		{
			// An id already present only receives the new data. A new id gets a controller, which
			// is added to the dictionary and placed in the market window.
			if (PostItems.TryGetValue(mailStorageMessage.itemId, out PostItemController postItemController))
			{
				postItemController.SetData(mailStorageMessage);
			}
			else
			{
				postItemController = new PostItemController(mailStorageMessage);
				PostItems.Add(mailStorageMessage.itemId, postItemController);
				marketWindow_.SetPostItem(postItemController);

				// SnapValue is updated on an add only while the post section is open and visible.
				// The plain Value is refreshed in every case below.
				if (marketWindow_.Visible && marketWindow_.PostActive)
				{
					mailNotification_.SnapValue = PostItems.Count;
				}
			}

			UpdateMarketNotifier();
		}

		private bool CheckDiscount(RemoteData.StoreDiscountMessage storeDiscount)
		{
			for (int index = 0; index < MarketItems.Count; index++)
			{
				MarketItemController marketItem = MarketItems[index];
				// Only the first lot with the discount's lot id is updated. A discount for an
				// unknown lot returns false and changes nothing.
				if (marketItem.Entry.id == storeDiscount.lotId)
				{
					// Start and end times are converted to int. Values outside the int range make
					// Convert.ToInt32 throw.
					marketItem.SetOnSaleByTime(Convert.ToInt32(storeDiscount.startTime), Convert.ToInt32(storeDiscount.endTime));
					return true;
				}
			}

			return false;
		}

		private void HandleDiscountChanged(RemoteData.StoreDiscountMessage storeDiscount)
		{
			if (CheckDiscount(storeDiscount))
			{
				UpdateItemsPrices();
				OnTemporarySaleChanged.SafeInvoke();
			}
		}

		private void UpdateMarketNotifier()
		{
			if (mailNotification_ != null)
			{
				mailNotification_.Value = PostItems.Count;
			}
		}

		private void HandleSynchronized()
		{
			foreach (RemoteData.MailStorageItemMessage mailStorageMessage in marketSyncModel_.MailStorageItems.Values)
			{
				HandleMailItemChanged(mailStorageMessage);
			}

			// Discounts are applied lot by lot, but prices and the sale event are refreshed only
			// once, and only if at least one discount matched a lot.
			bool handleDiscountOneTime = false;
			foreach (RemoteData.StoreDiscountMessage storeDiscount in marketSyncModel_.StoreDiscounts.Values)
			{
				if (CheckDiscount(storeDiscount))
				{
					handleDiscountOneTime = true;
				}
			}

			if (handleDiscountOneTime)
			{
				UpdateItemsPrices();
				OnTemporarySaleChanged.SafeInvoke();
			}
		}

		public void SetSkin(int skinId)
		{
			playerSkinsManager_.SetSkin(skinId);
		}

		public void TrySendBuyLot(MarketItemController marketItemController)
		{
			if (!IsMarketAvailable())
			{
				return;
			}

			if (marketItemController == null || marketItemController.Entry == null)
			{
				Log.Error("MarketItem /entry is null!");
				return;
			}

			if (!marketItemController.Enabled)
			{
				return;
			}

			// For skins, the skin id is remembered for OnPurchaseCompleted, and open purchase
			// windows are closed before the state check.
			if (marketItemController.IsSkin)
			{
				currentSkinId_ = marketItemController.Entry.skin_id;

				CloseMarketRelatedWindows();

				// An owned skin is equipped instead of bought. The worn skin and an unknown skin
				// stop here. AvailableSkin falls through to the purchase paths below.
				switch (marketItemController.SkinState)
				{
					case MarketSkinState.BoughtSkin:
						SetSkin(marketItemController.Entry.skin_id);
						return;

					case MarketSkinState.SelectedSkin:
					case MarketSkinState.None:
						return;
				}
			}
			else
			{
				currentSkinId_ = 0;
			}

			if (marketItemController.IsInApp)
			{
				// Only Release goes to the bank. Admin raises SendBuyInappLot with a placeholder
				// receipt built from the current timestamp, and the other modes only show a
				// localised message.
				switch (marketMode_)
				{
					case MarketMode.Admin:
						PurchaseSaveData receiptModel = new PurchaseSaveData
						{
							orderId = "TestOrder_" + timeManager_.CurrentTimestamp,
							purchaseData = "TestPurchaseData",
							signature = "TestSignature",
							pf = CompileConstants.IOS ? "IOS" : "ANDROID",
							lotId = marketItemController.Entry.id,
							inappId = marketItemController.InappEntry.id
						};

						SendBuyInappLot.SafeInvoke(receiptModel);
						break;

					case MarketMode.Test:
						MessageBroadcaster.ReportInfo(Localisations.Get("UI_Purchase_Admins_only"));
						break;

					case MarketMode.ReleaseEditor:
						MessageBroadcaster.ReportInfo(Localisations.Get("UI_PurchaseReleaseEditor"));
						break;

					case MarketMode.Release:
						GetSharedObject(out BankController bankController);
						bankController.TryPurchase(marketItemController.InappEntry.inapp, marketItemController.Entry.id, marketItemController.InappEntry.id);
						break;
				}
			}
			else if (myPlayerModel_.money.IsEnoughMoney(marketItemController.Entry.price, marketItemController.Entry.price_type))
			{
				SendBuyLot.SafeInvoke(marketItemController);
			}

			marketItemController.Bought = true;
		}

		public void OnPurchaseCompleted()
		{
			// A positive id means the last buy request was a skin. It is granted and announced
			// once, and then cleared so a later purchase does not grant it again.
			if (currentSkinId_ > 0)
			{
				playerSkinsManager_.OnSkinBoughtHandler(currentSkinId_);
				notificator_.AddPurchaseItem(currentSkinId_, false, PurchaseItemType.Skin, 1);
				currentSkinId_ = 0;
			}

			OnTemporarySaleChanged.SafeInvoke();
		}

		private void HandlePurchaseCompleted(PurchaseSaveData obj)
		{
			GetSharedObject(out AuthorizationModel authorizationModel);

			// Report statistics
			StatisticsData.values["PURHASE_REVENUE"] = () => { return obj.price.ToString(); };
			StatisticsData.values["PURHASE_CONTENT_TYPE"] = () => { return "Default"; };
			StatisticsData.values["PURHASE_CONTENT_ID"] = () => { return obj.inapp; };
			StatisticsData.values["PURHASE_CURRENCY"] = () => { return obj.currency; };
			StatisticsData.values["PURHASE_ORDER_ID"] = () => { return obj.orderId; };
			StatisticsData.values["LOT_ID"] = () => { return obj.lotId.ToString(); };
			StatisticsData.values["PLAYER_LEVEL"] = () => { return myPlayerModel_.model.experience.Level.ToString(); };

			// Session seconds are added, as minutes, to the account's stored online minutes, which
			// gives the total play time used for the interval.
			int currentPlayTimeSeconds = Convert.ToInt32(UnityEvent.realtimeSinceStartup);
			int totalPlayTimeMinutes = TimeUtils.SecondsToMinutes(currentPlayTimeSeconds) + authorizationModel.minutesOnline;
			StatisticsData.values["SESSION_PLAY_TIME"] = () => { return currentPlayTimeSeconds.ToString(); };
			StatisticsData.values["PLAY_TIME_INTERVAL"] = () => { return TimeUtils.GetMinutesInterval(totalPlayTimeMinutes); };

			GetSharedObject(out LocationModel locationModel);
			StatisticsData.values["MAP_ID"] = () => { return locationModel.MapId.ToString(); };

			// Days since registration are the current timestamp minus the registration timestamp,
			// converted by TimeUtils.
			int registrationTimeDiff = timeManager_.CurrentTimestamp - authorizationModel.registrationTimestamp;
			int daysFromRegistration = TimeUtils.SecondsToDays(registrationTimeDiff);
			StatisticsData.values["DAYS_FROM_REGISTRATION"] = () => { return daysFromRegistration.ToString(); };

			Statistics.Report(2, null, null);
			Statistics.Report(1, null, null);
			Statistics.Report(1002, null, null);

			// Only the first lot whose in-app product matches the completed purchase is flagged as
			// bought.
			foreach (MarketItemController marketItem in MarketItems)
			{
				if (marketItem.Entry.inapp != null && marketItem.Entry.inapp.inapp == obj.inapp)
				{
					marketItem.Bought = true;
					break;
				}
			}

			OnTemporarySaleChanged.SafeInvoke();
		}

		public override void Dispose()
		{
			// purchasesManager_ is assigned only in OnDataLoaded. When it is null, no
			// subscriptions were made and there is nothing to undo.
			if (purchasesManager_ == null)
			{
				return;
			}

			purchasesManager_.PurchaseCompleted -= HandlePurchaseCompleted;
			purchasesManager_.OnConnected -= UpdateItemsPrices;

			marketWindow_.ViewChanged -= OnMarketViewChanged;

			oneMarketItemWindow_.ButtonPressed -= TrySendBuyLot;
			multiItemsMarketWindow_.ButtonPressed -= TrySendBuyLot;
			chanceItemsMarketWindow_.ButtonPressed -= TrySendBuyLot;
			insufficientMoneyWindow_.ButtonPressed -= TrySendBuyLot;

			myPlayerModel_.money.InsufficientMoney -= HandleInsufficientMoney;

			// The experience events are unsubscribed only when the player model still has its
			// model object.
			if (myPlayerModel_.model != null)
			{
				myPlayerModel_.model.experience.LevelChanged -= UpdateViewByLevel;
				myPlayerModel_.model.experience.InitialLevelChanged -= UpdateViewByLevel;
			}

			marketSyncModel_.Synchronized -= HandleSynchronized;
			marketSyncModel_.MailStorageItemsChanged -= HandleMailItemChanged;
			marketSyncModel_.StoreDiscountsChanged -= HandleDiscountChanged;

			// Every lot controller is disposed. The shop widget is disposed only if it was
			// created.
			foreach (MarketItemController marketItemsRanodm in MarketItems)
			{
				marketItemsRanodm.Dispose();
			}

			if (shopNotificationWidget_ != null)
			{
				shopNotificationWidget_.Dispose();
			}
		}
	}
}
