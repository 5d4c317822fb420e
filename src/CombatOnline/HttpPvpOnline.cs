/*
 * HTTP implementation of IAmmoOnline. It builds the same miss and reload commands as AmmoOnline,
 * but hands replies straight to its events instead of going through private handler methods.
 */
using System;
using RemoteDataModule;
using Online;

namespace CombatOnline {
    public class HttpPvpOnline : OnlineMessengerApi, IAmmoOnline {

        public event Action<MissResponse> MissResponceReceived;
		public event Action<WeaponReloadResponse> WeaponReloadResponceReceived;

		
		public void SendMiss() {
			Send<MissResponse>(new MissCommand {shots = 1}, MissResponceReceived, false);
		}

		public void SendWeaponReload(PlayerModule.StringInt[] slotMessages) {
			
			var slotMsgs = new System.Collections.Generic.List<CartridgeSlotMessage>();
			// Each StringInt becomes one CartridgeSlotMessage, in the same order.
			foreach( var i in  slotMessages ) {
				var cartridgeSlotMsg = new CartridgeSlotMessage(i.name, i.count);
				slotMsgs.Add(cartridgeSlotMsg);
			}
						
			var command = new WeaponReloadCommand(slotMsgs.ToArray());

			// The lambda reads the event when the reply arrives, so subscribers added after
			// sending still receive it.
			Send<WeaponReloadResponse>(command, r => WeaponReloadResponceReceived.SafeInvoke(r), false);
		}
    }
}
