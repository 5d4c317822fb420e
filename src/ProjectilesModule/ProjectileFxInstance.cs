using FxEngineModule;
using GraphicsLoaderModule;
using SolleTo.Utils;

namespace ProjectilesModule
{
    /// <summary>
    /// The pooled effect of a projectile: shown at the projectile for the effect's duration.
    /// </summary>
    public class ProjectileFxInstance : GameObjectFxPoolItem
    {
        public override GraphicsItemType GraphicsType => GraphicsItemType.ProjectileFx;

        public void Play(ProjectileModel projectile)
        {
            if (projectile != null && item_.View.Instance != null)
            {
                item_.View.Instance.transform.position = projectile.position;
            }
            Shared.Get<UnityTimerManager>().SetTimer(Entry.SafeDuration).Completed += Release;
        }
    }
}
