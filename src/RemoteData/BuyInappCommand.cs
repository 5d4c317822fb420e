/*
 * Packs an in-app purchase into a buy_inapp AMF request with the lot and pack ids, order id,
 * purchase data, signature, pf, udid and client version.
 */
using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// A store purchase for the server to check and credit: the lot and pack, and the store's receipt.
	/// </summary>
	public class BuyInappCommand : RemoteCommand
	{
		private readonly int lotId_;
		private readonly int inappId_;
		private readonly string orderId_;
		private readonly string purchaseData_;
		private readonly string signature_;
		private readonly string pf_;
		private readonly string udid_;
		private readonly string clientVersion_;

		public BuyInappCommand(int lotId, int inappId, string orderId, string purchaseData, string signature, string pf,
			string udid, string clientVersion)
		{
			lotId_ = lotId;
			inappId_ = inappId;
			orderId_ = orderId;
			purchaseData_ = purchaseData;
			signature_ = signature;
			pf_ = pf;
			udid_ = udid;
			clientVersion_ = clientVersion;
			cmd = "buy_inapp";
		}

		/// <summary>
		/// Each call builds a new AMF object and writes every field, with the command name last.
		/// </summary>
		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteInt("lot_id", lotId_);
			WriteInt("inapp_id", inappId_);
			WriteString("order_id", orderId_);
			WriteString("purchase_data", purchaseData_);
			WriteString("signature", signature_);
			WriteString("pf", pf_);
			WriteString("udid", udid_);
			WriteString("client_version", clientVersion_);
			WriteString("cmd", cmd);
			return source;
		}

		/// <summary>
		/// Purchase data, signature and udid are left out of this text.
		/// </summary>
		public override string ToString()
		{
			return string.Format("BuyInappCommand: lotId: {0}; inappId: {1}; orderId: {2}; pf: {3};", lotId_, inappId_, orderId_, pf_);
		}
	}
}
