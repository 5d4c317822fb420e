using SolleTo.Content;

namespace WeaponSightsModule
{
    /// <summary>
    /// One weapon sight: whether it aims, how aiming stretches the weapon's range, and its
    /// auto-aiming flags (non-zero on).
    /// </summary>
    public class WeaponSightsEntries : ContentItem
    {
        public int id;

        public bool AimEnable { get; set; }

        public float AimWeaponRangeRatio { get; set; }

        public int AutoAiming { get; set; }

        public int SniperAutoAiming { get; set; }

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            AimEnable = TryGetInt("aim_enable", 0) == 1;
            AimWeaponRangeRatio = TryGetFloat("aim_weapon_range_ratio", 1f);
            AutoAiming = TryGetInt("auto_aiming", 0);
            SniperAutoAiming = TryGetInt("sniper_auto_aiming", 0);
            base.Deserialize();
        }
    }
}
