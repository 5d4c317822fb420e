using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// The player's amount of one money type; intId is the type.
	/// </summary>
	public class MoneyMessage : RemoteMessage
	{
		public int moneyType;
		public int money;

		public override void Deserialize()
		{
			moneyType = GetInt("money_type");
			intId = moneyType;
			money = GetInt("money");
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteInt("money_type", moneyType);
			WriteInt("money", money);
			return source;
		}

		public override string ToString()
		{
			return string.Format("MoneyMessage: moneyType: {0}; money: {1};", moneyType, money);
		}
	}
}
