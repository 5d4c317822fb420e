/*
 * Weapon sight settings with built-in defaults that Deserialize overrides from content. Melee and
 * ranged sights are resolved lazily by id from the sights content map and cached on first success.
 * A missing id is not cached, so each access retries the lookup and returns null. A sight resolved
 * before Deserialize stays cached even if its id later changes.
 */
using ContentSettingsModule;

namespace WeaponSightsModule
{
    public class WeaponSightsSettingsEntry : SettingsItem
    {
        public int allowInteractiveCrosshair = 1;
        public float defaultCooldownIndicatorScale = 50;
        /// <summary>
        /// Semicolon-separated components; the default reads as three values, 0, 10 and 0.
        /// </summary>
        public string defaultDistanceLabelPosition = "0;10;0";
        public int meleeWeaponSightId = 1;
        public int rangeWeaponSightId = 2;

        public WeaponSightsEntries MeleeWeaponSight
        {
            get
            {
                if (meleeWeaponSight_ != null)
                {
                    return meleeWeaponSight_;
                }

                // TryGetValue writes null on a miss, so the null check above repeats the lookup
                // next time.
                WeaponSightsContentMap.WeaponSights.TryGetValue(meleeWeaponSightId, out meleeWeaponSight_);
                return meleeWeaponSight_;
            }
        }

        public WeaponSightsEntries RangeWeaponSight
        {
            get
            {
                if (rangeWeaponSight_ != null)
                {
                    return rangeWeaponSight_;
                }

                WeaponSightsContentMap.WeaponSights.TryGetValue(rangeWeaponSightId, out rangeWeaponSight_);
                return rangeWeaponSight_;
            }
        }

        public override void Deserialize()
        {
            // Each default here matches its field initializer, so missing keys keep the initial
            // values.
            meleeWeaponSightId = TryGetInt("meleeWeaponSightId", 1);
            rangeWeaponSightId = TryGetInt("rangeWeaponSightId", 2);
            allowInteractiveCrosshair = TryGetInt("allowInteractiveCrosshair", 1);
            defaultDistanceLabelPosition = TryGetString("defaultDistanceLabelPosition", "0;10;0");
            defaultCooldownIndicatorScale = TryGetFloat("defaultCooldownIndicatorScale", 50f);
            base.Deserialize();
        }

        private WeaponSightsEntries meleeWeaponSight_;

        public WeaponSightsEntries rangeWeaponSight_;
    }
}
