/*
 * Loads the weapon sights table, keyed by id, and the sight settings into static fields, the
 * sights first and then the base deserialization.
 */
using System.Collections.Generic;
using SolleTo.Content;

namespace WeaponSightsModule
{
    /// <summary>
    /// The weapon sights, and the sight settings.
    /// </summary>
    public class WeaponSightsContentMap : ContentMapBase
    {
        public static Dictionary<int, WeaponSightsEntries> WeaponSights;
        public static WeaponSightsSettingsEntry WeaponSightsSettings;

        public override void Deserialize()
        {
            WeaponSights = ReadInt<WeaponSightsEntries>("weapon_sights");
            base.Deserialize();
        }

        public override void DeserializeSettings()
        {
            // Each call replaces the settings entry with a newly deserialized one.
            WeaponSightsSettings = new WeaponSightsSettingsEntry();
            WeaponSightsSettings.Deserialize();
        }
    }
}
