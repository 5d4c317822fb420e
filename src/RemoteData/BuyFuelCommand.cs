using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// Buys an amount of fuel for money.
	/// </summary>
	public class BuyFuelCommand : RemoteCommand
	{
		private readonly int amount_;

		public BuyFuelCommand(int amount)
		{
			amount_ = amount;
			cmd = "buy_fuel";
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteInt("amount", amount_);
			WriteString("cmd", cmd);
			return source;
		}
	}
}
