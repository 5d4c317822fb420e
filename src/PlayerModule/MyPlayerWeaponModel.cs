/*
 * Holds the local player's weapon stats and ammo state. Clip ammo lives on the current
 * ArtikulInUse, and its change events are forwarded through ClipAmmoChanged. Grenade ammo is
 * stored here. OutOfClipAmmo, IsFullClip, CanReload and ReloadNeeded are derived from clip size,
 * clip ammo and reserve ammo on each read. Reload events are raised only when other code calls the
 * Invoke methods.
 */
using System;
using InventoryModule;

namespace PlayerModule 
{
    public class MyPlayerWeaponModel : IWeaponModel
    {
        int grenadeAmmo_;
        int ammoClipSize_;

        public bool Reloading { get; set; }
        public event Action<StringInt[]> SendReload;

        public event Action<int> ClipAmmoChanged;
        public int CurrentClipAmmo {
            get {
                // With no item in use, clip ammo reads as 0 and the setter drops writes.
                return ArtikulInUse == null ? 0 : ArtikulInUse.ClipAmmo;
            }
            set {
                if (ArtikulInUse != null) {
                    ArtikulInUse.ClipAmmo = value;
                    InvokeClipAmmoChanged();
                }
            }
        }

        public event Action<int> GrenadeAmmoChanged;
        
        public event Action<bool> ReloadCompleted;

        public int GrenadeAmmo {
            get {
                return grenadeAmmo_;
            }
            set {
                // Fires only on a real change, so assigning the same count is silent.
                if (grenadeAmmo_ != value) {
                    grenadeAmmo_ = value;
                    GrenadeAmmoChanged.SafeInvoke(grenadeAmmo_);
                }
            }
        }

        public bool UseConsumableAmmo {
            get {
                return ArtikulInUse != null && ArtikulInUse.Entry.UseConsumableAmmo;
            }
        }

        public int TotalAmmo {
            get {
                return ArtikulInUse == null ? 0 : ArtikulInUse.TotalAmmo;
            }
        }

        public bool IsRanged { get; set; }

        public float Range { get; set; }

        public float OptimalRange { get; set; }

        public float Cooldown { get; set; }

        public float ReloadDuration { get; set; }

        public float Scatter { get; set; }

        public float ActivateDuration { get; set; }
        /// <summary>
        /// A clip size of 0 or less marks a weapon without ammo, which makes OutOfClipAmmo,
        /// IsFullClip and CanReload all false.
        /// </summary>
        public bool UsesAmmo { get { return AmmoClipSize > 0; } }

        public void InvokeReloadCompleted(bool success) {
            ReloadCompleted.SafeInvoke(success);
        }

        public int AmmoClipSize { 
            get {
                return ammoClipSize_;
            }
            set {
                // Unlike GrenadeAmmo, this notifies on every assignment, even an unchanged value.
                ammoClipSize_ = value;
                InvokeClipAmmoChanged();
            }
        }

        public bool OutOfClipAmmo { 
            get {
                // Example: a clip size of 10 with 0 in the clip gives true, while a clip size of 0
                // always gives false.
                return CurrentClipAmmo <= 0 && UsesAmmo;
            }
        }

        public bool IsFullClip { 
            get {
                // Uses exact equality, so a clip holding more than AmmoClipSize does not count as
                // full.
                return CurrentClipAmmo == AmmoClipSize && UsesAmmo;
            }
        }

        public bool ReloadNeeded { 
            get {
                return OutOfClipAmmo && CanReload;
            }
        }

        public bool CanReload { 
            get {
                // Consumable-ammo weapons also need reserve TotalAmmo above 0. For example, with a
                // clip size of 30, 12 loaded and a reserve of 0, a consumable weapon gives false
                // and a non-consumable one gives true.
                return UsesAmmo && !IsFullClip && (!UseConsumableAmmo || (UseConsumableAmmo && ArtikulInUse != null && ArtikulInUse.TotalAmmo > 0));
            }
        }

        public float AttackCone { 
            get {
                return ArtikulInUse == null ? 0f : ArtikulInUse.Entry.attack_cone;
            }
        }

        public ArtikulInUse ArtikulInUse { get; private set; }

        public void SetArtikulInUse(ArtikulInUse item) {
            // Unhooks the old item first so its clip changes stop being forwarded, then fires once
            // so listeners see the new item's clip ammo, or 0 for null.
            if (ArtikulInUse != null) { ArtikulInUse.ClipAmmoChanged -= InvokeClipAmmoChanged; }
            ArtikulInUse = item;
            if (ArtikulInUse != null) { ArtikulInUse.ClipAmmoChanged += InvokeClipAmmoChanged; }
            InvokeClipAmmoChanged();
        }

        void InvokeClipAmmoChanged() {
            // Reports CurrentClipAmmo read at call time, so the value follows whichever item is
            // current.
            ClipAmmoChanged.SafeInvoke(CurrentClipAmmo);
        }

        public void InvokeSendReload(StringInt[] cartridges) {
            SendReload.SafeInvoke(cartridges);
        }
    }
}
