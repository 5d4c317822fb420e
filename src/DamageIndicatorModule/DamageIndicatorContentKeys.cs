/*
 * Holds the text keys for the damage indicator settings as static strings. Deserialize fills them
 * with their own names. They stay null until Deserialize runs, so DamageIndicatorSettingsEntries
 * can only look them up after this call.
 */
namespace DamageIndicatorModule
{
    public class DamageIndicatorContentKeys
    {
        public static string damageIndicatorMax;
        public static string damageIndicatorDelay;
        public static string damageIndicatorFade;
        public static string damageIndicatorScale;
        public static string damageIndicatorAlpha;
        public static string damageIndicatorMinVisibleDistance;

        public static string damage_indicator_settings;

        /// <summary>
        /// Must run before any settings entry is deserialized, because lookups with a null key
        /// would not match the content fields.
        /// </summary>
        public static void Deserialize()
        {
            damageIndicatorMax = "damageIndicatorMax";
            damageIndicatorDelay = "damageIndicatorDelay";
            damageIndicatorFade = "damageIndicatorFade";
            damageIndicatorScale = "damageIndicatorScale";
            damageIndicatorAlpha = "damageIndicatorAlpha";
            damageIndicatorMinVisibleDistance = "damageIndicatorMinVisibleDistance";

            damage_indicator_settings = "damage_indicator_settings";
        }
    }
}
