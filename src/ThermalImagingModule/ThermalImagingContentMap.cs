/*
 * Holds the thermal imaging settings. DeserializeSettings reads them from content into the static
 * ThermalImagingSettings, which other thermal imaging classes read. The field defaults match the
 * fallbacks in Deserialize, so a fresh entry and one with missing keys agree.
 */
using ContentSettingsModule;
using SolleTo;
using SolleTo.Content;
using SolleTo.ContentSettings;
using UnityEngine;

namespace ThermalImagingModule
{
    public class ThermalImagingContentMap : ContentMapBase
    {
        public static ThermalImagingSettingsEntry ThermalImagingSettings;
        
        public ThermalImagingContentMap()
        {
        
        }

        /// <summary>
        /// Replaces the static entry on each call; before the first call it is null.
        /// </summary>
        public override void DeserializeSettings()
        {
            ThermalImagingSettings = new ThermalImagingSettingsEntry();
            ThermalImagingSettings.Deserialize();
        }
    }

    public class ThermalImagingSettingsEntry : SettingsItem
    {
        public int thermalImagingBuffId = 14;
        public string thermalImagingAbilityColor = "00FF0099";
        public int thermalImagingPlayerLODMaxDistance = 120;
        public int thermalImagingEquipmentVisibleDistance = 60;
        
        public override void Deserialize()
        {
            thermalImagingBuffId = TryGetInt("thermalImagingBuffId", 14);
            thermalImagingAbilityColor = TryGetString("thermalImagingAbilityColor", "00FF0099");
            thermalImagingPlayerLODMaxDistance = TryGetInt("thermalImagingPlayerLODMaxDistance", 120);
            thermalImagingEquipmentVisibleDistance = TryGetInt("thermalImagingEquipmentVisibleDistance", 60);
            
            // The base Deserialize runs after the entry's own fields are read.
            base.Deserialize();
        }

        /// <summary>
        /// Parsed from the hex string on every access, not cached.
        /// </summary>
        public Color ThermalImagingAbilityColor => ColorUtils.HexToColor(thermalImagingAbilityColor);
    }
}
