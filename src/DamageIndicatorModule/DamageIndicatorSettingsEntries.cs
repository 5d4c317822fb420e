/*
 * Describes one settings entry for damage indicators: pool cap, fade delay and duration, sprite
 * scale, starting alpha, and the minimum visible distance. Field initializers and the fallbacks in
 * Deserialize use the same values. These differ from DamageIndicatorHud's constructor defaults: 3
 * against 1 for scale, and 0.6 against 1.0 for delay and fade.
 */
using SolleTo.Content;

namespace DamageIndicatorModule
{
    public class DamageIndicatorSettingsEntries : ContentItem
    {
        public int damageIndicatorMax = 10;
        public float damageIndicatorDelay = 0.6f;
        public float damageIndicatorFade = 0.6f;
        public float damageIndicatorScale = 3f;
        public float damageIndicatorAlpha = 1f;
        public float damageIndicatorMinVisibleDistance = 2f;

        public override void Deserialize()
        {
            // Each value falls back to its default when the key is absent, so a partial content
            // entry still yields a complete settings object.
            damageIndicatorMax = TryGetInt(DamageIndicatorContentKeys.damageIndicatorMax, 10);
            damageIndicatorDelay = TryGetFloat(DamageIndicatorContentKeys.damageIndicatorDelay, 0.6f);
            damageIndicatorFade = TryGetFloat(DamageIndicatorContentKeys.damageIndicatorFade, 0.6f);
            damageIndicatorScale = TryGetFloat(DamageIndicatorContentKeys.damageIndicatorScale, 3f);
            damageIndicatorAlpha = TryGetFloat(DamageIndicatorContentKeys.damageIndicatorAlpha, 1f);
            damageIndicatorMinVisibleDistance = TryGetFloat(DamageIndicatorContentKeys.damageIndicatorMinVisibleDistance, 2f);

            base.Deserialize();
        }
    }
}
