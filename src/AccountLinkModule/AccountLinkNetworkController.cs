using RemoteDataModule;

namespace AccountLinkModule
{
	/// <summary>
	/// Hands the server's account link pushes to the controller and the model: linked_player
	/// (another profile holds the account) and linked_account (an account now linked).
	/// </summary>
	public class AccountLinkNetworkController : SharedObject
	{
		private AccountLinkListener listener_;
		private AccountLinkController controller_;
		private AccountLinksModel model_;

		public override void Init()
		{
			GetSharedObject(out listener_);
			GetSharedObject(out controller_);
			GetSharedObject(out model_);
			listener_.LinkedPlayerMessageReceived += controller_.OtherAccountFound;
			listener_.LinkedAccountMessageReceived += model_.Add;
		}

		public override void Dispose()
		{
			if (listener_ != null)
			{
				listener_.LinkedPlayerMessageReceived -= controller_.OtherAccountFound;
				listener_.LinkedAccountMessageReceived -= model_.Add;
			}
		}
	}
}
