using System;
using System.Collections.Generic;
using Combat;
using PlayerModule;
using PlayerModule.MyPlayer;
using SolleTo.Infrastructure;

namespace ProjectilesModule
{
    /// <summary>
    /// Fires the local player's shots while the controls ask for an attack (UiAction 1): one when the
    /// attack starts, then one each weapon cooldown for a weapon that has one; an instant projectile
    /// along the aim, whose hit (or none) is reported. A weapon with a clip spends a cartridge a shot
    /// and fires none from an empty clip.
    /// </summary>
    public class ProjectilesManager : SharedObject
    {
        private readonly List<ProjectileRaycastHit> hits_ = new List<ProjectileRaycastHit>();
        private MyPlayerModel myPlayerModel_;
        private CombatInteraction combatInteraction_;
        private UnityEvent unityEvent_;
        private float nextShotTime_;

        public event Action<PlayerModel, IList<ProjectileRaycastHit>> ProjectileHitHappened;

        public override void Init()
        {
            GetSharedObject(out myPlayerModel_);
            GetSharedObject(out combatInteraction_);
            GetSharedObject(out unityEvent_);
            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void Dispose()
        {
            unityEvent_.Unsubscribe(UnityEventType.Update, Update);
        }

        /// <summary>
        /// One instant shot of the sender along its projectile target.
        /// </summary>
        public void Launch(PlayerModel sender)
        {
            ProjectileRaycastHit hit = sender.projectileTarget.hit;
            hits_.Clear();
            if (hit.targetType != ProjectileTargetType.Infinity)
            {
                hit.ranged = combatInteraction_.ArtikulData != null && combatInteraction_.ArtikulData.ranged;
                hits_.Add(hit);
            }
            ProjectileHitHappened.SafeInvoke(sender, hits_);
        }

        private void Update()
        {
            if (myPlayerModel_.UiAction != 1 || myPlayerModel_.model.IsDead)
            {
                nextShotTime_ = 0f;
                return;
            }
            var weapon = myPlayerModel_.model.weapon;
            if (UnityEvent.time < nextShotTime_ || nextShotTime_ < 0f || weapon.OutOfClipAmmo)
            {
                return;
            }
            float cooldown = weapon.Cooldown;
            nextShotTime_ = cooldown > 0f ? UnityEvent.time + cooldown : -1f;
            if (weapon.UsesAmmo)
            {
                weapon.CurrentClipAmmo--;
            }
            Launch(myPlayerModel_.model);
        }
    }
}
