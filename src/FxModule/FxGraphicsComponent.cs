/*
 * Attaches to a graphics item whose service is an FxGraphicsService and forwards the item's fx
 * moments to that service. When the loaded graphics id changes, it looks up the matching fx entry
 * and drops the cached anchor. When a moment fires, it fills in the entry and, if none was given,
 * an anchor object, then passes the event on.
 */
using GraphicsLoaderModule;
using UnityEngine;


namespace FxModule
{
    public class FxGraphicsComponent : IGraphicsComponent
    {
        private FxEntries fxEntry_;
        private GraphicsItemController item_;
        private FxGraphicsService fxGraphicsService_;
        private GameObject anchor_;

        public void Init(GraphicsItemController controller)
        {
            item_ = controller;
            fxGraphicsService_ = item_.Service as FxGraphicsService;

            item_.FxMomentHappend += HandleMoment;
            item_.Model.LoadedIdChanged += HandleLoadedIdChanged;
        }

        private void HandleLoadedIdChanged()
        {
            anchor_ = null;
            fxEntry_ = fxGraphicsService_.GetEntry(item_.Model.LoadedGraphicsId);
            // An entry with zero or negative duration is given 2. The value is written onto the
            // entry object the service returned.
            if (fxEntry_ != null && fxEntry_.duration <= 0)
            {
                fxEntry_.duration = 2;
            }
        }

        private void HandleMoment(FxEventArgs args)
        {
            if (fxEntry_ != null)
                args.fxEntry = fxEntry_;
            if (args.anchor == null)
                args.anchor = GetAchor();
            fxGraphicsService_.HandleMoment(item_, args);
        }

        /// <summary>
        /// Caches its result until the next id change and returns null when there is no entry. Root
        /// is the view instance's parent when it has one, otherwise the bundle instance. The
        /// entry's anchor name is searched for below root. Root itself counts if its name matches,
        /// and root is also the fallback when nothing matches.
        /// </summary>
        private GameObject GetAchor()
        {
            if (anchor_ != null)
                return anchor_;
            if (fxEntry_ == null)
                return null;

            GameObject root = item_.View != null && item_.View.Instance != null &&
                              item_.View.Instance.transform.parent != null
                ? item_.View.Instance.transform.parent.gameObject
                : item_.Model.Bundle.Instance;

            ArtikulGraphics.AnchorsEntries anchorEntry;
            if (ArtikulGraphics.ArtikulGraphicsMap.Anchors.TryGetValue(fxEntry_.anchor_id, out anchorEntry))
            {
                anchor_ = SolleTo.Utils.Unity.GameObjectUtils.FindChild(root, anchorEntry.name);
                if (anchor_ == null && root != null && root.name == anchorEntry.name)
                {
                    anchor_ = root;
                }
            }

            if (anchor_ == null)
            {
                anchor_ = root;
            }

            return anchor_;
        }
    }
}
