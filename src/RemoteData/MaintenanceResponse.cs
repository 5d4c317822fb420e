namespace RemoteData
{
	/// <summary>
	/// Whether the server is in maintenance (1) or not (0).
	/// </summary>
	public class MaintenanceResponse : RemoteMessage
	{
		public int maintenance;

		public override void Deserialize()
		{
			maintenance = GetInt("maintenance");
		}

		public override string ToString()
		{
			return string.Format("MaintenanceResponse: maintenance: {0};", maintenance);
		}
	}
}
