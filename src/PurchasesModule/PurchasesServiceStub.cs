/*
 * Stands in for a purchase service that does nothing: it never connects or raises events, refuses
 * every purchase and has no prices.
 */
using System;

namespace PurchasesModule
{
	public class PurchasesServiceStub : SharedObject, IPurchasesService
	{
		public PurchasesServiceStub() : base()
		{
		}

		public event Action<bool> ServiceConnected;

		public event Action<PurchaseSaveData, bool> PurchaseFinished;
		/// <summary>
		/// Nothing here sets it, so it stays false.
		/// </summary>
		public bool Connected { get; private set; }

		public void Connect()
		{
			
		}

		public bool TryPurchaseInapp(string inappId)
		{
			return false;
		}

		public void TryConsumeInapp(string inappId)
		{
			
		}

		public PurchasePrice GetPrice(string inappId)
		{
			return null;
		}
	}
}
