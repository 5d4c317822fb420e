namespace PlayerModule
{
	/// <summary>
	/// Whether the server reports a player or mob as present.
	/// </summary>
	public enum OnlineStatus
	{
		Offline,
		Online
	}
}
