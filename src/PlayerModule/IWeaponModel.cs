/*
 * Weapon state contract: clip and grenade ammo with change events, timing values for activation,
 * cooldown and reload, range, optimal range, attack cone and scatter, and read-only status flags.
 */
using System;

namespace PlayerModule
{
    public interface IWeaponModel
    {
        event Action<int> ClipAmmoChanged;
        event Action<int> GrenadeAmmoChanged;

        event Action<bool> ReloadCompleted;

        float ActivateDuration { get; set; }
        int AmmoClipSize { get; set; }
        float AttackCone { get; }
        bool CanReload { get; }
        float Cooldown { get; set; }
        int CurrentClipAmmo { get; set; }
        int GrenadeAmmo { get; set; }
        bool IsFullClip { get; }
        bool IsRanged { get; set; }
        float OptimalRange { get; set; }
        bool OutOfClipAmmo { get; }
        float Range { get; set; }
        float ReloadDuration { get; set; }
        bool Reloading { get; set; }
        bool ReloadNeeded { get; }
        float Scatter { get; set; }
        bool UseConsumableAmmo { get; }
        bool UsesAmmo { get; }

        /// <summary>
        /// C# events can only be raised inside their declaring type, so this method lets outside
        /// code trigger ReloadCompleted.
        /// </summary>
        void InvokeReloadCompleted(bool success);
    }
}
