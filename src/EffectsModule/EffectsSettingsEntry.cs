/*
 * Reads the two effects settings, passing each field's starting value as the default to TryGetInt
 * and TryGetString.
 */
using ContentSettingsModule;

namespace EffectsModule
{
    public class EffectsSettingsEntry : SettingsItem
    {
        public int skyboxFollowCamera = 1;
        public string skyboxSunPosition = string.Empty;
        public override void Deserialize()
        {
            skyboxFollowCamera = TryGetInt("skyboxFollowCamera", 1);
            skyboxSunPosition = TryGetString("skyboxSunPosition", string.Empty);
            base.Deserialize();
        }
    }
}
