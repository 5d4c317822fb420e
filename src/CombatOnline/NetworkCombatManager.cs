/*
 * Does the same miss and reload forwarding as HttpCombatManager for the TCP/IP stack, and also
 * listens for hit list, death and ready messages. Init fetches IAmmoOnline and CombatInteraction
 * and disables CanDie. OnDataLoaded subscribes to CombatInteraction and to the listener it fetches
 * there, and Dispose detaches all five handlers.
 */
using Combat;

namespace CombatOnline {
	public partial class NetworkCombatManager : SharedObject {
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
            // The listener is fetched here rather than in Init, so it is only set once
            // OnDataLoaded has run. Dispose depends on that.
            GetSharedObject(out combatOnlineListener_);
            combatOnlineListener_.HitListMessageReceived += HandleHitList;
            combatOnlineListener_.DeathMessageReceived += HandleDeath;
            combatOnlineListener_.ReadyMessageReceived += HandleReady;
        }

		private void HandleMyPlayerWeaponReload(PlayerModule.StringInt[] messages) {
			ammoOnline_.SendWeaponReload(messages);
		}

        private void HandleMyPlayerMissed() {
            ammoOnline_.SendMiss();
        }

        /// <summary>
        /// Mirrors OnDataLoaded handler for handler, so no subscription outlives the manager.
        /// </summary>
        public override void Dispose() {
            combatInteraction_.MyPlayerMissed -= HandleMyPlayerMissed;
            combatInteraction_.MyPlayerWeaponReload -= HandleMyPlayerWeaponReload;
            combatOnlineListener_.HitListMessageReceived -= HandleHitList;
            combatOnlineListener_.DeathMessageReceived -= HandleDeath;
            combatOnlineListener_.ReadyMessageReceived -= HandleReady;
		}

    }
}
