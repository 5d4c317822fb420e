/*
 * Connects the restore controller to the online restore service. Init looks up both shared
 * objects, then sends controller requests on to the service's send methods and the service's
 * replies back to the controller's handlers. If either lookup gives null, nothing is subscribed,
 * and Dispose checks the same condition before unsubscribing, so the two stay balanced. Dispose
 * must remove every handler that Init added, or the shared objects keep calling into a disposed
 * instance.
 */
using RemoteData.Lua;

namespace RestoreServiceModule {
	public class RestoreServiceNetworkController : SharedObject {
		private IRestoreServiceOnline restoreServiceOnline_;

		private RestoreServiceController restoreServiceController_;

		public override void Init() {
			this.TrtGetSharedObject(out restoreServiceOnline_);
			this.TrtGetSharedObject(out restoreServiceController_);
			// Both objects are needed, since every handler here dereferences one of them without
			// checking.
			if (!(restoreServiceOnline_ == null) && !(restoreServiceController_ == null)) {
				restoreServiceOnline_.AnotherProfileReceived += HandleAnotherProfileReceived;
				restoreServiceOnline_.BoundSucceedReceived += HandleBoundSucceedReceived;
				// A forced bind and a normal bind both end in the controller's
				// OnBoundSucceedReceived.
				restoreServiceOnline_.BoundForcedReceived += HandleBoundSucceedReceived;
				restoreServiceOnline_.UnboundReceived += HandleUnboundReceived;
				restoreServiceController_.SetCurrentProfile += HandleSetCurrentProfile;
				restoreServiceController_.BindService += HandleBindService;
				restoreServiceController_.UnbindService += HandleUnbindService;
			}
		}

		/// <summary>
		/// Choosing a current profile is sent as a forced bind, not a plain bind.
		/// </summary>
		private void HandleSetCurrentProfile(string playerId, string pass) {
			restoreServiceOnline_.SendGameCenterBindForce(playerId, pass);
		}

		private void HandleBindService(string playerId, string pass) {
			restoreServiceOnline_.SendGameCenterBind(playerId, pass);
		}

		private void HandleUnbindService() {
			restoreServiceOnline_.SendGameCenterUnbind();
		}

		private void HandleAnotherProfileReceived(BindPlayerMessage bindPlayerMessage) {
			restoreServiceController_.OnAnotherProfileReceived(bindPlayerMessage);
		}

		private void HandleBoundSucceedReceived() {
			restoreServiceController_.OnBoundSucceedReceived();
		}

		private void HandleUnboundReceived() {
			restoreServiceController_.OnUnboundReceived();
		}

		public override void Dispose() {
			if (!(restoreServiceOnline_ == null) && !(restoreServiceController_ == null)) {
				restoreServiceOnline_.AnotherProfileReceived -= HandleAnotherProfileReceived;
				restoreServiceOnline_.BoundSucceedReceived -= HandleBoundSucceedReceived;
				// Has to match the subscription in Init, where the forced-bind event shares the
				// success handler.
				restoreServiceOnline_.BoundForcedReceived -= HandleBoundSucceedReceived;
				restoreServiceOnline_.UnboundReceived -= HandleUnboundReceived;
				restoreServiceController_.SetCurrentProfile -= HandleSetCurrentProfile;
				restoreServiceController_.BindService -= HandleBindService;
				restoreServiceController_.UnbindService -= HandleUnbindService;
			}
		}
	}
}
