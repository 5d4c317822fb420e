namespace RemoteData
{
	/// <summary>
	/// A timed sale of a store lot (intId), from startTime to endTime (server timestamps).
	/// </summary>
	public class StoreDiscountMessage : RemoteMessage
	{
		public int lotId;
		public double startTime;
		public double endTime;

		public override void Deserialize()
		{
			lotId = GetInt("lot_id");
			intId = lotId;
			startTime = GetDouble("start_time");
			endTime = GetDouble("end_time");
		}

		public override string ToString()
		{
			return string.Format("StoreDiscountMessage: lotId: {0}; startTime: {1}; endTime: {2};", lotId, startTime, endTime);
		}
	}
}
