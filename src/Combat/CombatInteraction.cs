namespace Combat
{
    using System;
    using InventoryModule;
    using PlayerModule;
    using PlayerModule.MyPlayer;
    using UnityEngine;

    /// <summary>
    /// The local player's fight: the weapon in hand (its entry, and the weapon model set from it:
    /// its clip size from the row, the clip from the ammo sync),
    /// the attack, hit, miss and reload events, and the health a hit leaves a target with.
    /// </summary>
    public class CombatInteraction : SharedObject
    {
        private MyPlayerModel myPlayerModel_;
        private PlayerModelsHolder playerModelsHolder_;

        public event Action MyPlayerAttack;
        public event Action<HitEventArgs> MyPlayerHitEnemy;
        public event Action MyPlayerMissed;
        public event Action<StringInt[]> MyPlayerWeaponReload;

        /// <summary>
        /// The weapon or instrument in hand; the bare hand for anything else.
        /// </summary>
        public ArtikulsEntries ArtikulData
        {
            get { return InventoryModuleController.GetWeaponOrInstrument(myPlayerModel_.model.SelectedArtikul); }
        }

        public bool IsInsturment
        {
            get { return ArtikulData.type_id == ArtikulTypeId.Instrument; }
        }

        public override void Init()
        {
            GetSharedObject(out myPlayerModel_);
            GetSharedObject(out playerModelsHolder_);
            myPlayerModel_.model.SelectedArtikulChanged += HandleSelectedArtikulChanged;
            ((MyPlayerWeaponModel) myPlayerModel_.model.weapon).SendReload += HandleSendReload;
            HandleSelectedArtikulChanged(myPlayerModel_.model.SelectedArtikul);
        }

        public override void Dispose()
        {
            myPlayerModel_.model.SelectedArtikulChanged -= HandleSelectedArtikulChanged;
            ((MyPlayerWeaponModel) myPlayerModel_.model.weapon).SendReload -= HandleSendReload;
        }

        public void InvokeMyPlayerAttack()
        {
            MyPlayerAttack.SafeInvoke();
        }

        public void InvokeMyPlayerHitEnemy(HitEventArgs args)
        {
            MyPlayerHitEnemy.SafeInvoke(args);
        }

        public void InvokeMyPlayerMissed()
        {
            MyPlayerMissed.SafeInvoke();
        }

        /// <summary>
        /// The local player's hit on one target.
        /// </summary>
        public void ApplySingleHit(string persId)
        {
            var sender = myPlayerModel_.model;
            InvokeMyPlayerAttack();
            InvokeMyPlayerHitEnemy(new HitEventArgs
            {
                sender = sender,
                targets = new[] { persId },
                direction = Quaternion.Euler(sender.Rotation) * Vector3.forward,
                artikulId = ArtikulData.Id,
            });
        }

        /// <summary>
        /// The health and armour a hit leaves the target with.
        /// </summary>
        public void DoHit(string attackerId, string targetId, int health, int armor)
        {
            PlayerModel target;
            if (playerModelsHolder_.Models.TryGetValue(targetId, out target))
            {
                PlayerModel attacker;
                playerModelsHolder_.Models.TryGetValue(attackerId ?? string.Empty, out attacker);
                target.AttackerId = attacker;
                target.SetHealth(HealthChangeReason.Attacked, health, armor);
            }
        }

        private void HandleSelectedArtikulChanged(int artikulId)
        {
            var artikul = ArtikulData;
            var weapon = myPlayerModel_.model.weapon;
            if (artikul == null)
            {
                return;
            }
            weapon.IsRanged = artikul.ranged;
            weapon.Range = artikul.WeaponRange;
            weapon.OptimalRange = artikul.WeaponOptimalRange;
            weapon.Cooldown = artikul.Cooldown;
            weapon.AmmoClipSize = artikul.ReloadShots;
            var item = new ArtikulInUse(artikul);
            EquipmentModule.AmmoSyncModel ammo;
            RemoteDataModule.WeaponMessage clip;
            SyncModelsManager.Get(out ammo);
            if (ammo.Weapons.TryGetValue(artikul.Id, out clip))
            {
                item.ClipAmmo = clip.ammo;
            }
            ((MyPlayerWeaponModel) weapon).SetArtikulInUse(item);
        }

        private void HandleSendReload(StringInt[] cartridges)
        {
            MyPlayerWeaponReload.SafeInvoke(cartridges);
        }
    }
}
