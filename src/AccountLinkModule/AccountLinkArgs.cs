namespace AccountLinkModule
{
	/// <summary>
	/// A service account the player signed in with: its name and service type id.
	/// </summary>
	public class AccountLinkArgs
	{
		public string accountName;
		public int typeId;
	}
}
