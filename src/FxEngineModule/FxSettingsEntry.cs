using ContentSettingsModule;

namespace FxEngineModule
{
    /// <summary>
    /// The fx settings: how many projectile fx a weapon preloads at most, the fx of a hit, and how
    /// long an idle fx pool lives.
    /// </summary>
    public class FxSettingsEntry : SettingsItem
    {
        public int maxPreloadProjectileFx;
        public int attackCollisionFx;
        public float inactiveFxDuration;

        public override void Deserialize()
        {
            maxPreloadProjectileFx = TryGetInt("maxPreloadProjectileFx", 0);
            attackCollisionFx = TryGetInt("attackCollisionFx", 0);
            inactiveFxDuration = TryGetFloat("inactiveFxDuration", 0f);
            base.Deserialize();
        }
    }
}
