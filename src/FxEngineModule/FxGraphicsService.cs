/*
 * Graphics service for fx items: it finds fx entries in FxEngineContentMap by id, gives the loader
 * the bundle path and anchor name, hides each item once instantiated, and on a matching moment
 * takes an FxInstance from the shared FxPoolManager and plays it. Subclasses change the type,
 * entry lookup, moment filter and pooled instance.
 */
using GraphicsLoaderModule;
using UnityEngine;

namespace FxEngineModule
{
    public class FxGraphicsService : GraphicsService
    {
        public override bool IsAnimated
        {
            get { return false; }
        }

        public override bool InternalVisibleControl
        {
            get { return true; }
        }

        public override bool IsLight
        {
            get { return true; }
        }

        public override GraphicsItemType Type {
            get { return GraphicsItemType.Fx; }
        }

        public override AnchorMode AnchorMode
        {
            get { return AnchorMode.ByAnchorName; }
        }

        /// <summary>
        /// Returns null when the fx id or its anchor entry is unknown, otherwise a one-element
        /// array with the anchor name.
        /// </summary>
        public override string[] GetAnchorsNames(int id)
        {
            FxEntries entry;
            if (!FxEngineContentMap.Fx.TryGetValue(id, out entry))
            {
                return null;
            }
            AnchorsEntries anchorEntry;
            if (FxEngineContentMap.Anchors.TryGetValue(entry.AnchorId, out anchorEntry))
            {
                return new string[]
                {
                    anchorEntry.Name
                };
            }
            return null;
        }

        /// <summary>
        /// Fails for an unknown id and for an entry with an empty Bundle; fileName stays null then.
        /// </summary>
        public override bool TryGetFileName(int id, out string fileName)
        {
            fileName = null;
            FxEntries entry = GetEntry(id);
            if (entry == null)
            {
                return false;  
            }
            if (string.IsNullOrEmpty(entry.Bundle))
            {
                return false;
            }
            fileName = entry.GetFullBundlePath();
            return true;
        }

        public override void PostInstantiate(GraphicsItemController item)
        {
            item.Model.Visible = false;
        }

        public virtual FxEntries GetEntry(int id)
        {
            FxEntries entry;
            FxEngineContentMap.Fx.TryGetValue(id, out entry);
            return entry;
        }

        /// <summary>
        /// Args without an fx entry, or whose moment differs from the entry's MomentId, spawn
        /// nothing.
        /// </summary>
        public virtual void HandleMoment(GraphicsItemController item, FxEventArgs args)
        {
            if (args.fxEntry == null || args.fxEntry.MomentId != args.moment)
            {
                return;
            }
            InstantiatePoolItem(item, args);
        }

        /// <summary>
        /// The pool is keyed by the fx id and the FxInstance type, and the item's Unity layer is
        /// copied to the instance.
        /// </summary>
        protected virtual FxPoolItem InstantiatePoolItem(GraphicsItemController item, FxEventArgs args)
        {
            var fxArgs = new FxArgs<FxInstance>(args.fxEntry.Id)
            {
                unityLayer = item.Model.UnityLayer
            };
            var pool = Shared.Get<FxPoolManager>();
            FxInstance instance = pool.Get(fxArgs);
            instance.Play(args);
            return instance;
        }
    }
}
