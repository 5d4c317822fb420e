using System;
using RemoteDataModule;

namespace CombatOnline {
	/// <summary>
	/// Sends the player's misses and reloads to the server; the replies come through the events.
	/// </summary>
	public interface IAmmoOnline : ISharedObject {
		event Action<MissResponse> MissResponceReceived;
		event Action<WeaponReloadResponse> WeaponReloadResponceReceived;

		void SendMiss();
		void SendWeaponReload(PlayerModule.StringInt[] slotMessages);
	}
}
