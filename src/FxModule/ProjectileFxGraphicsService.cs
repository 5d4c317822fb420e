/*
 * Fx service for projectile effects. It reacts only to the missile moment and plays a pooled
 * ProjectileFxInstance driven by the event's projectile model.
 */
using GraphicsLoaderModule;
using ProjectilesModule;

namespace FxModule
{
    public class ProjectileFxGraphicsService : FxGraphicsService
    {
        public override AnchorMode AnchorMode => AnchorMode.ByAnchorName;
        public override GraphicsItemType Type => GraphicsItemType.ProjectileFx;

        /// <summary>
        /// Puts the entry's own anchor name first, followed by the default anchors, so two defaults
        /// give three names. Unknown entries or anchors return the defaults alone.
        /// </summary>
        public override string[] GetAnchorsNames(int id)
        {
            var entry = GetEntry(id);
            if (entry == null)
                return defaultAnchors;
            if (ArtikulGraphics.ArtikulGraphicsMap.Anchors.TryGetValue(entry.anchor_id, out var anchor_entry))
            {
                var anchors = new string[defaultAnchors.Length + 1]; 
                anchors[0] = anchor_entry.name;
                for (int i = 0; i < defaultAnchors.Length; ++i)
                {
                    anchors[i + 1] = defaultAnchors[i];
                }
                return anchors;
            }
            return defaultAnchors;
        }

        public override void HandleMoment(GraphicsItemController item, FxEventArgs args)
        {
            // Unlike the base class, it does not compare the entry's moment id, so any missile
            // event is played.
            if (args.moment != "missile")
                return;
            InstantiatePoolItem(item, args);
        }

        protected override FxPoolItem InstantiatePoolItem(GraphicsItemController item, FxEventArgs args)
        {
            if (args.fxEntry == null)
                return null;
            // The amount passed to FxArgs depends on show_on_target. A value of 0 uses
            // projectileAmountMax, and any other value uses attachableProjectileAmountMax. A null
            // entry returns before this point.
            var amount = args.fxEntry.show_on_target == 0
                ? FxContentMap.FxSettings.projectileAmountMax
                : FxContentMap.FxSettings.attachableProjectileAmountMax;
            var fxArgs = new FxArgs<ProjectileFxInstance>(args.fxEntry.id, amount);
            fxArgs.unityLayer = item.Model.UnityLayer;
            var pool = Shared.Get<FxPoolManager>();
            var instance = pool.Get(fxArgs);
            instance.Play(args.projectileModel);
            return instance;
        }
    }
}
