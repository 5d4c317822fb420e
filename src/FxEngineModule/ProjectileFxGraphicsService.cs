/*
 * Service for projectile fx items: the anchor names put the entry's anchor before the default
 * ones, and only the missile moment spawns a pooled ProjectileFxInstance, which plays with the
 * event's projectile model.
 */
using GraphicsLoaderModule;
using UnityEngine;

namespace FxEngineModule
{
    public class ProjectileFxGraphicsService: FxGraphicsService
    {
        private int? fxMomentsMissileId_;

        public override AnchorMode AnchorMode
        {
            get { return AnchorMode.ByAnchorName; }
        }

        public override GraphicsItemType Type {
            get { return GraphicsItemType.ProjectileFx; }
        }

        /// <summary>
        /// Example: with two default anchors and a known anchor entry, the result has three names
        /// with the entry's first; otherwise the defaults alone are returned.
        /// </summary>
        public override string[] GetAnchorsNames(int id)
        {
            FxEntries entry = GetEntry(id);
            if (entry == null)
            {
                return defaultAnchors;
            }

            AnchorsEntries anchorEntry;
            if (FxEngineContentMap.Anchors.TryGetValue(entry.AnchorId, out anchorEntry))
            {
                string[] anchors = new string[defaultAnchors.Length + 1];
                anchors[0] = anchorEntry.Name;
                for (int i = 0; i < defaultAnchors.Length; i++)
                {
                    anchors[i + 1] = defaultAnchors[i];
                }
                return anchors;
            }
            return defaultAnchors;
        }

        /// <summary>
        /// The missile id is looked up once and cached; unlike the base, the entry's own MomentId
        /// is not compared.
        /// </summary>
        public override void HandleMoment(GraphicsItemController item, FxEventArgs args)
        {
            if (!fxMomentsMissileId_.HasValue)
            {
                fxMomentsMissileId_ = FxMoments.NameToId("missile");
            }
            if (args.moment != fxMomentsMissileId_.Value)
            {
                return;
            }
            InstantiatePoolItem(item, args);
        }

        /// <summary>
        /// Returns null without an entry. The pool args use the fx id and SafeMaxAmount, the same
        /// as PlayerFxComponent's preload.
        /// </summary>
        protected override FxPoolItem InstantiatePoolItem(GraphicsItemController item, FxEventArgs args)
        {
            if (args.fxEntry == null)
            {
                return null;
            }
            var fxArgs = new FxArgs<ProjectilesModule.ProjectileFxInstance>(args.fxEntry.Id, args.fxEntry.SafeMaxAmount)
            {
                unityLayer = item.Model.UnityLayer
            };
            var pool = Shared.Get<FxPoolManager>();
            ProjectilesModule.ProjectileFxInstance instance = pool.Get(fxArgs);
            instance.Play(args.projectileModel);
            return instance;
        }
    }
}
