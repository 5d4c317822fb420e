/*
 * Forwards the local player's misses and reloads to the HTTP IAmmoOnline. Init fetches the
 * services and turns off CanDie, OnDataLoaded subscribes two handlers to CombatInteraction, and
 * Dispose removes those same two handlers.
 */
using Combat;

namespace CombatOnline {
    public class HttpCombatManager : SharedObject {
		private CombatInteraction combatInteraction_;
		private IAmmoOnline ammoOnline_;

		public override void Init() {
			GetSharedObject<IAmmoOnline>(out ammoOnline_);
			GetSharedObject<CombatInteraction>(out combatInteraction_);

			var myplayer = Shared.Get<PlayerModule.MyPlayer.MyPlayerModel>();
			myplayer.CanDie = false;
		}

		public override void OnDataLoaded() {
            combatInteraction_.MyPlayerMissed += HandleMyPlayerMissed;
            combatInteraction_.MyPlayerWeaponReload += HandleMyPlayerWeaponReload;
        }

        /// <summary>
        /// Passes the slot array on unchanged. The IAmmoOnline implementation builds the command
        /// from it.
        /// </summary>
        private void HandleMyPlayerWeaponReload(PlayerModule.StringInt[] messages) {
			ammoOnline_.SendWeaponReload(messages);
        }

        private void HandleMyPlayerMissed() {
            ammoOnline_.SendMiss();
        }

        public override void Dispose() {
            combatInteraction_.MyPlayerMissed -= HandleMyPlayerMissed;
			combatInteraction_.MyPlayerWeaponReload -= HandleMyPlayerWeaponReload;
		}
    }
}
