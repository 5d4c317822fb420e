using System;
using RemoteDataModule;
using Online;

namespace CombatOnline {
	/// <summary>
	/// The fight commands over the socket: a hit on several targets, answered with their damage.
	/// </summary>
	public class TcpIpPvpOnline : OnlineMessengerApi, IPvpOnline {

		public void SendHit(HitMultiCommand command, Action<HitMultiResponse> callback) {
			Send<HitMultiResponse>(command, callback, false);
		}
	}
}
