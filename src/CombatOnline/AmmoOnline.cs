/*
 * Turns local combat events into server commands and relays the typed replies as events. SendMiss
 * and SendWeaponReload each send one command. The matching private handler then raises
 * MissResponceReceived or WeaponReloadResponceReceived.
 */
using System;
using RemoteDataModule;
using Online;

namespace CombatOnline {
    public class AmmoOnline : OnlineMessengerApi, IAmmoOnline {

        public event Action<MissResponse> MissResponceReceived;
		public event Action<WeaponReloadResponse> WeaponReloadResponceReceived;

		public void SendMiss() {
			// Each call reports exactly one missed shot.
			Send<MissResponse>(new MissCommand {shots = 1}, HandleMissResponce, false);
		}

		public void SendWeaponReload(PlayerModule.StringInt[] slotMessages) {
			// Slots are copied in input order, so {"a",3},{"b",5} becomes two CartridgeSlotMessage
			// entries, and an empty array sends an empty command.
			var slotMsgs = new System.Collections.Generic.List<CartridgeSlotMessage>();
			foreach(var i in slotMessages) {
				var cartridgeSlotMsg = new CartridgeSlotMessage(i.name,i.count);
				slotMsgs.Add(cartridgeSlotMsg);
			}

			var command = new WeaponReloadCommand(slotMsgs.ToArray());

			Send<WeaponReloadResponse>(command, HandleWeaponReloadResponce, false);

		}

		private void HandleMissResponce(MissResponse message) {
			MissResponceReceived.SafeInvoke(message);
		}

		private void HandleWeaponReloadResponce(WeaponReloadResponse message) {
			WeaponReloadResponceReceived.SafeInvoke(message);
		}
	}
}
