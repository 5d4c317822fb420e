/*
 * Service for an artikul's weapon trail, loaded by artikul id with the artikul's TrailFx as its
 * entry. After instantiation it ties the XWeaponTrail to the trail_a and trail_b objects under the
 * item's parent and hides it. After that, attack_start shows the trail and cooldown hides it, and
 * no pooled instance is spawned.
 */
using GraphicsLoaderModule;
using UnityEngine;
using XftWeapon;
using Debug = UnityEngine.Debug;

namespace FxEngineModule
{

    public class TrailFxGraphicsService: FxGraphicsService
    {
        private const string TRAIL_END_ACNHOR  = "trail_b";
        private const string TRAIL_START_ACNHOR  = "trail_a";
        private int? fxMomentsAttackStartId_;
        private int? fxMomentsCooldownId_;

        public override GraphicsItemType Type {
            get { return GraphicsItemType.ArtikulTrail; }
        }

        public override void HandleMoment(GraphicsItemController item, FxEventArgs args)
        {
            var bodyObj = item.View.Instance;
            if (bodyObj == null)
            {
                return;
            }
            // Both moment ids are resolved together on first use.
            if (!fxMomentsAttackStartId_.HasValue || !fxMomentsCooldownId_.HasValue)
            {
                fxMomentsAttackStartId_ = FxMoments.NameToId("attack_start");
                fxMomentsCooldownId_ = FxMoments.NameToId("cooldown");
            }
            if (args.moment == fxMomentsAttackStartId_.Value)
            {
                item.Model.Visible = true;
            }
            else if (args.moment == fxMomentsCooldownId_.Value)
            {
                item.Model.Visible = false;
            }
        }

        /// <summary>
        /// The trail is bound only when a trail component and a parent exist; the item is hidden
        /// whenever the instance exists.
        /// </summary>
        public override void PostInstantiate(GraphicsItemController item)
        {
            var bodyObj = item.View.Instance;
            if (bodyObj == null)
            {
                return;
            }
            XWeaponTrail trail = bodyObj.GetComponentInChildren<XWeaponTrail>();
            if (trail != null && bodyObj.transform.parent != null)
            {
                var container = bodyObj.transform.parent.gameObject;
                // The points are searched in the parent container rather than in the trail object
                // itself.
                GameObject start = SolleTo.Utils.Unity.GameObjectUtils.FindChild(container, TRAIL_START_ACNHOR, true);
                GameObject end = SolleTo.Utils.Unity.GameObjectUtils.FindChild(container, TRAIL_END_ACNHOR, true);
                trail.PointStart = start.transform;
                trail.PointEnd = end.transform;
                trail.Init();
            }
            item.Model.Visible = false;
        }

        /// <summary>
        /// id is an artikul id here; returns null if either content map is not loaded or the
        /// artikul is unknown.
        /// </summary>
        public override FxEntries GetEntry(int id)
        {
            if (InventoryModule.InventoryContentMap.Artikuls == null)
            {
                return null;
            }
            if (FxEngineContentMap.Fx == null)
            {
                return null;
            }
            InventoryModule.ArtikulsEntries entry;
            if (!InventoryModule.InventoryContentMap.Artikuls.TryGetValue(id, out entry))
            {
                return null;
            }
            return entry.TrailFx;
        }
    }
}
