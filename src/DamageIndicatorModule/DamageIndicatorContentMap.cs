/*
 * Loads the damage indicator settings from content. The keys are filled first, so the entry's
 * Deserialize can read its fields by name.
 */
using SolleTo.Content;

namespace DamageIndicatorModule
{
    public class DamageIndicatorContentMap : ContentMapBase
    {
        public static DamageIndicatorSettingsEntries DamageIndicatorSettings;

        public override void Deserialize()
        {
            // Key strings must exist before FillSettings builds the entry and reads values through
            // them.
            DamageIndicatorContentKeys.Deserialize();
            DamageIndicatorSettings = FillSettings<DamageIndicatorSettingsEntries>("settings");

            base.Deserialize();
        }
    }
}
