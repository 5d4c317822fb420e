/*
 * Forwards local-player damage to the damage indicator HUD. Each frame it also pushes the player
 * position and the camera pose into the HUD. OnDataLoaded fetches the shared HUD, player model,
 * camera manager and event hub, then subscribes to Update and HealthChanged. Dispose removes
 * exactly those two subscriptions, so it relies on OnDataLoaded having run first.
 */
using PlayerModule.MyPlayer;
using PlayerCameraModule;
using HudSystem;
using UnityEngine;
using PlayerModule;
using SolleTo;
using SolleTo.Infrastructure;

namespace DamageIndicatorModule
{
    public class DamageIndicatorController : SharedObject
    {
        private PlayerCameraManager cameraManager_;
        private DamageIndicatorHud damageIndicatorHud_;
        private MyPlayerModel playerModel_;

        private UnityEvent unityEvent_;

        public DamageIndicatorController()
        {
        }

        public override void Dispose()
        {
            playerModel_.model.HealthChanged -= HandleMyPlayerDamaged;
            unityEvent_.Unsubscribe(UnityEventType.Update, Update);
        }

        public override void OnDataLoaded()
        {
            // The HUD is only fetched here, not created. DamageIndicatorModuleController's
            // GetOrAdd is the call that creates it.
            damageIndicatorHud_ = HudSystem.GuiModuleHolder.Get<DamageIndicatorHud>();
            this.GetSharedObject(out playerModel_);
            this.GetSharedObject(out cameraManager_);
            this.GetSharedObject(out unityEvent_);

            unityEvent_.Subscribe(UnityEventType.Update, Update);
            playerModel_.model.HealthChanged += HandleMyPlayerDamaged;
        }

        private void HandleMyPlayerDamaged(HealthChangedArgs args)
        {
            // Only attacks add an indicator. Health changes for any other reason are ignored.
            if (args.reason != HealthChangeReason.Attacked)
            {
                return;
            }

            var attacker = playerModel_.model.AttackerId;

            // No indicator appears when there is no known attacker or when the player damaged
            // themselves.
            if (attacker != null && !attacker.IsMyPlayer)
            {
                damageIndicatorHud_.AddDamage(attacker.Position);
            }
        }

        private void Update()
        {
            // Distance-based hiding is on only while the third-person camera is enabled. In other
            // camera modes every indicator stays visible however close the source is.
            damageIndicatorHud_.EnableInvisibleByDistance = playerModel_.model.visual.byCamera3Rd.enabled;

            damageIndicatorHud_.SetOrigin(playerModel_.model.Position, cameraManager_.Camera.TargetWithOffset, cameraManager_.Transform.eulerAngles);
        }
    }
}
