/*
 * Graphics service for one-shot effects described by fx content entries. Items are hidden after
 * instantiation. Each fx moment that matches the entry's moment id takes an instance from the
 * shared FxPoolManager and plays it at the event's position and anchor. Subclasses override
 * GetEntry, HandleMoment and InstantiatePoolItem to change where entries come from and how moments
 * are played.
 */
using SolleTo.Sounds;
using SolleTo.Utils;
using SolleTo.Utils.Unity;
using GraphicsLoaderModule;
using UnityEngine;
using Utils = SolleTo.Utils.Unity.Utils;


namespace FxModule
{
    public class FxGraphicsService : GraphicsService
    {
        public override bool IsAnimated => false;
        public override bool InternalVisibleControl => true;
        public override GraphicsItemType Type => GraphicsItemType.Fx;
        public override AnchorMode AnchorMode => AnchorMode.ByAnchorName;

        /// <summary>
        /// Reads FxContentMap directly rather than GetEntry. It returns one anchor name taken from
        /// the entry's anchor_id, or null when the fx id or its anchor is unknown.
        /// </summary>
        public override string[] GetAnchorsNames(int id)
        {
            if (!FxContentMap.Fx.TryGetValue(id, out var fxEntry))
                return null;

            if (ArtikulGraphics.ArtikulGraphicsMap.Anchors.TryGetValue(fxEntry.anchor_id, out var anchor_entry))
            {
                return new[] {anchor_entry.name};
            }
            return null;
        }

        /// <summary>
        /// Returns false with a null name when the entry is missing or has no bundle name.
        /// Otherwise it returns the entry's full bundle path.
        /// </summary>
        public override bool TryGetFileName(int id, out string fileName)
        {
            fileName = null;
            var entry = GetEntry(id);
            if (entry == null)
                return false;
            if (string.IsNullOrEmpty(entry.bundle))
                return false;
            fileName = entry.GetFullBundlePath();
            return true;
        }

        public override void PostInstantiate(GraphicsItemController item)
        {
            item.Model.Visible = false;
        }

        public virtual FxEntries GetEntry(int id)
        {
            FxContentMap.Fx.TryGetValue(id, out var entry);
            return entry;
        }

        /// <summary>
        /// Moment names are converted to ids, so an event is played only when its entry's moment_id
        /// equals the id of the event's moment name. Events with no entry are dropped.
        /// </summary>
        public virtual void HandleMoment(GraphicsItemController item, FxEventArgs args)
        {
            var moment = FxMoments.NameToId(args.moment);
            if (args.fxEntry == null || args.fxEntry.moment_id != moment)
                return;
            InstantiatePoolItem(item, args);
        }

        protected virtual FxPoolItem InstantiatePoolItem(GraphicsItemController item, FxEventArgs args)
        {
            FxArgs<FxInstance> fxArgs;
            fxArgs = new FxArgs<FxInstance>(args.fxEntry.id);
            fxArgs.unityLayer = item.Model.UnityLayer;
            var pool = Shared.Get<FxPoolManager>();
            var instance = pool.Get(fxArgs);
            instance.Play(args.position, args.anchor, args.soundContext);
            return instance;
        }
    }
}
