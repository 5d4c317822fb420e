namespace RemoteData
{
	/// <summary>
	/// An inventory slot: its area (slot_type: 'p' pockets, 'b' backpack, 's' storage ...) and number,
	/// and the artikul it holds (0 for none) with how many. intId joins area and number.
	/// </summary>
	public class SlotUpdateMessage : RemoteMessage
	{
		public char slotType;
		public int slotNum;
		public int artikulId;
		public int count;

		public override void Deserialize()
		{
			string type = GetString("slot_type");
			slotType = string.IsNullOrEmpty(type) ? ' ' : type[0];
			slotNum = GetInt("slot_num");
			intId = slotType * 1000 + slotNum;
			artikulId = GetInt("artikul_id", true);
			count = GetInt("count", true);
		}

		public override string ToString()
		{
			return string.Format("SlotUpdateMessage: slotType: {0}; slotNum: {1}; artikulId: {2}; count: {3};", slotType, slotNum, artikulId, count);
		}
	}
}
