using ContentSettingsModule;

namespace FxEngineModule
{
    /// <summary>
    /// The fx settings: how many projectile fx a weapon preloads at most, and the fx of a hit.
    /// </summary>
    public class FxSettingsEntry : SettingsItem
    {
        public int maxPreloadProjectileFx;
        public int attackCollisionFx;

        public override void Deserialize()
        {
            maxPreloadProjectileFx = TryGetInt("maxPreloadProjectileFx", 0);
            attackCollisionFx = TryGetInt("attackCollisionFx", 0);
            base.Deserialize();
        }
    }
}
