using System;
using RemoteDataModule;

namespace CombatOnline {
	/// <summary>
	/// The fight commands the player sends to the game server.
	/// </summary>
	public interface IPvpOnline : ISharedObject {
		void SendHit(HitMultiCommand command, Action<HitMultiResponse> callback);
	}
}
