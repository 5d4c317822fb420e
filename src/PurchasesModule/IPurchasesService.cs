/*
 * Shared purchase service with a connection flag and event, inapp purchase, consume and price
 * lookups by id, and a PurchaseFinished event.
 */
using RemoteData;
using System;

namespace PurchasesModule
{
	public interface IPurchasesService : ISharedObject
	{
		event Action<bool> ServiceConnected;
		event Action<PurchaseSaveData, bool> PurchaseFinished;

		bool Connected { get; }

		void Connect();
		bool TryPurchaseInapp(string inappId);
		void TryConsumeInapp(string inappId);
		PurchasePrice GetPrice(string inappId);
	}
}
