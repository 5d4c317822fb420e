using System;
using System.Collections.Generic;
using System.Linq;
using BankModule;
using MarketOnlineModule;
using RemoteData;
using UnityEngine;

namespace PurchasesModule
{
	/// <summary>
	/// Real-money purchases: asks the store service for the pack, has the server check the receipt
	/// the store gives, and reports the purchase completed once the server has credited it. The wait
	/// screen is asked to close whenever a purchase ends, paid or not. One purchase at a time.
	/// </summary>
	public class PurchasesManager : SharedObject
	{
		private IPurchasesService purchasesService_;
		private IMarketOnline marketOnline_;
		private PurchaseLocalData currentPurchase_;
		private PurchaseSaveData pendingReceipt_;

		public event Action<bool> ShowWaitScreen;
		public event Action<PurchaseSaveData> PurchaseCompleted;
		public event Action OnConnected;

		public List<StoreInApp> StoreInApps { get; private set; }

		public bool Connected
		{
			get { return purchasesService_.Connected; }
		}

		public override void Init()
		{
			GetSharedObject(out purchasesService_);
			StoreInApps = BankContentMap.Inapps.Values.Where(entry => entry.enabled).Select(entry => new StoreInApp(entry)).ToList();
			purchasesService_.ServiceConnected += HandleServiceConnected;
			purchasesService_.PurchaseFinished += HandlePurchaseFinished;
		}

		public override void Dispose()
		{
			if (purchasesService_ != null)
			{
				purchasesService_.ServiceConnected -= HandleServiceConnected;
				purchasesService_.PurchaseFinished -= HandlePurchaseFinished;
			}
			if (marketOnline_ != null)
			{
				marketOnline_.BuyInAppResponseReceived -= HandleBuyInAppResponse;
			}
		}

		/// <summary>
		/// Connects to the store unless it is connected.
		/// </summary>
		public void TryConnectToMarket()
		{
			if (!purchasesService_.Connected)
			{
				purchasesService_.Connect();
			}
		}

		/// <summary>
		/// The store's price of the pack, where the store gives one.
		/// </summary>
		public void UpdateInappPrice(StoreInApp inApp)
		{
			PurchasePrice price = purchasesService_.GetPrice(inApp.inapp);
			if (price != null)
			{
				inApp.price = price.localizedPrice;
				inApp.priceFloat = price.actualPrice;
			}
		}

		/// <summary>
		/// A store that is not connected or does not know the pack ends the purchase at once.
		/// </summary>
		public void TryPurchase(PurchaseLocalData localPurchase)
		{
			currentPurchase_ = localPurchase;
			ShowWaitScreen.SafeInvoke(true);
			if (!purchasesService_.TryPurchaseInapp(localPurchase.inapp))
			{
				Log.Info("Purchases: {0} is not offered by the store", localPurchase.inapp);
				EndPurchase();
			}
		}

		private void HandleServiceConnected(bool connected)
		{
			if (connected)
			{
				OnConnected.SafeInvoke();
			}
		}

		/// <summary>
		/// A paid purchase goes to the server with its receipt; an unpaid one ends here, crediting
		/// nothing.
		/// </summary>
		private void HandlePurchaseFinished(PurchaseSaveData purchase, bool succeed)
		{
			if (!succeed || purchase == null || currentPurchase_ == null)
			{
				Log.Info("Purchases: the purchase failed");
				EndPurchase();
				return;
			}
			purchase.lotId = currentPurchase_.lotId;
			purchase.inappId = currentPurchase_.inappId;
			pendingReceipt_ = purchase;
			if (marketOnline_ == null)
			{
				GetSharedObject(out marketOnline_);
				marketOnline_.BuyInAppResponseReceived += HandleBuyInAppResponse;
			}
			marketOnline_.SendBuyInapp(purchase.lotId, purchase.inappId, purchase.orderId, purchase.purchaseData, purchase.signature,
				purchase.pf, SystemInfo.deviceUniqueIdentifier, Application.version);
		}

		/// <summary>
		/// The server credits a purchase in its money update; a reply without one credited nothing.
		/// </summary>
		private void HandleBuyInAppResponse(BuyLotResponse response)
		{
			PurchaseSaveData purchase = pendingReceipt_;
			pendingReceipt_ = null;
			EndPurchase();
			if (purchase != null && response.moneyUpdate != null)
			{
				purchasesService_.TryConsumeInapp(purchase.inapp);
				PurchaseCompleted.SafeInvoke(purchase);
			}
		}

		private void EndPurchase()
		{
			currentPurchase_ = null;
			ShowWaitScreen.SafeInvoke(false);
		}
	}
}
