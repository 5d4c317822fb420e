/*
 * Packs a buy_lot request with the lot id and the number of lots.
 */
using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// Buys a store lot (count times) for its in-game price.
	/// </summary>
	public class BuyLotCommand : RemoteCommand
	{
		private readonly int lotId_;
		private readonly int lotCount_;

		public BuyLotCommand(int lotId, int lotCount)
		{
			lotId_ = lotId;
			lotCount_ = lotCount;
			cmd = "buy_lot";
		}

		/// <summary>
		/// Builds a new AMF object on each call and writes the command name after the fields.
		/// </summary>
		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteInt("lot_id", lotId_);
			WriteInt("lot_count", lotCount_);
			WriteString("cmd", cmd);
			return source;
		}

		public override string ToString()
		{
			return string.Format("BuyLotCommand: lotId: {0}; lotCount: {1};", lotId_, lotCount_);
		}
	}
}
