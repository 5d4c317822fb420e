using System;
using AccountLinkViewModule;
using FacebookFriendsModule;
using RemoteDataModule;
using SocialServicesBridgeModule;

namespace AccountLinkModule
{
	/// <summary>
	/// Links the profile with a service account: TryLink signs in with the service, LinkNewAccount
	/// asks the player to confirm the account it gave, and the confirmed account joins the model.
	/// When the server finds another profile for the account (linked_player), OnOtherAccountFound
	/// lets the player choose it; SelectRemoteProfile plays as that profile from then on.
	/// </summary>
	public class AccountLinkController : SharedObject
	{
		private AccountLinksModel accountLinksModel_;
		private ISocialServicesBridge socialServicesBridge_;
		private FacebookServiceBridge facebookServiceBridge_;
		private FacebookController facebookController_;
		private LoginModel loginModel_;

		private AccountLinkArgs signedIn_;
		private int linkingType_;
		private LinkedPlayerMessage remoteProfile_;

		public event Action<LinkedPlayerMessage, AccountLinkArgs> OnOtherAccountFound;

		public event Action<AccountLinkArgs> LinkNewAccount;

		public override void Init()
		{
			GetSharedObject(out accountLinksModel_);
			GetSharedObject(out socialServicesBridge_);
			GetSharedObject(out facebookServiceBridge_);
			GetSharedObject(out facebookController_);
			GetSharedObject(out loginModel_);
			socialServicesBridge_.AuthFinished += HandleAuthFinished;
		}

		public override void Dispose()
		{
			if (socialServicesBridge_ != null)
			{
				socialServicesBridge_.AuthFinished -= HandleAuthFinished;
			}
		}

		/// <summary>
		/// Starts the sign-in of the service of the type id: Facebook's, or the platform's (Game
		/// Center, Play Games) through the social services bridge.
		/// </summary>
		public void TryLink(int typeId)
		{
			linkingType_ = typeId;
			if (typeId == AccountLinksConst.FACEBOOK)
			{
				facebookController_.Login(success =>
				{
					if (success)
					{
						SignedIn(facebookServiceBridge_.GetUserName());
					}
				});
			}
			else
			{
				socialServicesBridge_.StartAuth();
			}
		}

		public void NewLinkAccountConfirmed()
		{
			var id = signedIn_.typeId == AccountLinksConst.FACEBOOK ? facebookServiceBridge_.GetUserId() : socialServicesBridge_.GetPlayerId();
			accountLinksModel_.Add(new LinkedAccountMessage(signedIn_.typeId, id, signedIn_.accountName));
		}

		/// <summary>
		/// The server's word (linked_player) that the account belongs to another profile.
		/// </summary>
		public void OtherAccountFound(LinkedPlayerMessage linkedPlayer)
		{
			remoteProfile_ = linkedPlayer;
			OnOtherAccountFound.SafeInvoke(linkedPlayer, signedIn_ ?? new AccountLinkArgs { typeId = linkingType_ });
		}

		public void SelectRemoteProfile()
		{
			Log.Info("Account link: playing as profile {0} ({1})", remoteProfile_.persId, remoteProfile_.name);
			loginModel_.PersId = remoteProfile_.persId;
		}

		private void HandleAuthFinished(bool success)
		{
			if (success && linkingType_ != 0 && linkingType_ != AccountLinksConst.FACEBOOK)
			{
				SignedIn(socialServicesBridge_.GetPlayerName());
			}
		}

		private void SignedIn(string accountName)
		{
			signedIn_ = new AccountLinkArgs { accountName = accountName, typeId = linkingType_ };
			LinkNewAccount.SafeInvoke(signedIn_);
		}
	}
}
