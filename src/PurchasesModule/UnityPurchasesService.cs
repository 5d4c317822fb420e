/*
 * Connects to the Unity IAP store and passes its results on through the IPurchasesService events.
 * Connect registers every valid catalog product and starts initialization with this object as the
 * listener. OnInitialized then stores the controller, which makes Connected true and lets the
 * purchase, consume and price calls find products. ProcessPurchase or OnPurchaseFailed later
 * report each purchase through PurchaseFinished.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace PurchasesModule
{
	public class UnityPurchasesService : SharedObject, IPurchasesService, IStoreListener
	{
		private IStoreController storeController_;

		public UnityPurchasesService() : base()
		{
		}

		public event Action<bool> ServiceConnected;

		public event Action<PurchaseSaveData, bool> PurchaseFinished;
		/// <summary>
		/// The controller is set only in OnInitialized, so this stays false until initialization
		/// succeeds.
		/// </summary>
		public bool Connected => storeController_ != null;

		public void Connect()
		{
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			ProductCatalog catalog = ProductCatalog.LoadDefaultCatalog();
			foreach (ProductCatalogItem item in catalog.allValidProducts)
			{
				// Products with store-specific IDs map each one to its store; the others use the
				// catalog id alone.
				if (item.allStoreIDs.Count > 0)
				{
					var ids = new IDs();

					foreach (StoreID storeID in item.allStoreIDs)
					{
						ids.Add(storeID.id, storeID.store);
					}

					builder.AddProduct(item.id, item.type, ids);
				}
				else
				{
					builder.AddProduct(item.id, item.type);
				}
			}

			UnityPurchasing.Initialize(this, builder);
		}

		public bool TryPurchaseInapp(string inappId)
		{
			Product product = TryGetProduct(inappId);
			if (product != null)
			{
				storeController_.InitiatePurchase(product);
				// True means only that the purchase was started; the outcome arrives later through
				// ProcessPurchase or OnPurchaseFailed.
				return true;
			}

			return false;
		}

		public void TryConsumeInapp(string inappId)
		{
			Product product = TryGetProduct(inappId);
			if (product != null)
			{
				storeController_.ConfirmPendingPurchase(product);
			}
		}

		public PurchasePrice GetPrice(string inappId)
		{
			Product product = TryGetProduct(inappId);
			if (product != null)
			{
				return new PurchasePrice()
				{
					actualPrice = (float)product.metadata.localizedPrice,
					localizedPrice = product.metadata.localizedPriceString,
				};
			}

			return null;
		}

		/// <summary>
		/// The receipt has two JSON layers: the outer one holds Store and Payload, and Payload
		/// holds the purchase json and its signature. Returns null if there is no receipt or either
		/// layer is not an object.
		/// </summary>
		private PurchaseSaveData GetPurchaseData(Product product)
		{
			if (product != null && product.hasReceipt)
			{
				var receipt = MiniJson.JsonDecode(product.receipt) as Dictionary<string, object>;

				if (receipt == null)
				{
					return null;
				}

				var storeSpecific = (string) receipt["Store"];
				var payload = (string) receipt["Payload"];

				var json = MiniJson.JsonDecode(payload) as Dictionary<string, object>;

				if (json == null)
				{
					return null;
				}

				string purchaseKey = (string) json["json"];
				string signature = (string) json["signature"];

				PurchaseSaveData purchaseData = new PurchaseSaveData(
					"ANDROID",
					product.transactionID,
					product.definition.id,
					product.metadata.isoCurrencyCode,
					(double)product.metadata.localizedPrice,
					0,
					signature,
					purchaseKey);

				return purchaseData;
			}

			return null;
		}

		/// <summary>
		/// Returns null until the store has connected.
		/// </summary>
		private Product TryGetProduct(string inappId)
		{
			if (Connected)
			{
				return storeController_.products.WithID(inappId);
			}

			return null;
		}

		#region IStoreListener

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			storeController_ = controller;
			ServiceConnected.SafeInvoke(true);
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{
			Log.Info("UnityPurchasing: Couldn't connect to store:" + error);
			ServiceConnected.SafeInvoke(false);
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
		{
			var purchaseData = GetPurchaseData(e.purchasedProduct);
			Log.Info("UnityPurchasing: ProcessPurchase:" + e.purchasedProduct.definition.storeSpecificId);
			
			if (purchaseData != null)
			{
				PurchaseFinished.SafeInvoke(purchaseData, true);
			}

			// Complete tells Unity IAP that the purchase needs no later ConfirmPendingPurchase.
			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
		{
			Log.Info("UnityPurchasing: OnPurchaseFailed:" + p);
			// Failures pass null data, so handlers must check the flag before they use the data.
			PurchaseFinished.SafeInvoke(null, false);
		}

		#endregion
	}
}
