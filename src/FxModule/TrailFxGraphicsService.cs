/*
 * Fx service for weapon trails. Its entries come from the artikul's TrailFx rather than the fx
 * table, so ids are artikul ids. After instantiation it connects the XWeaponTrail component to the
 * trail_a and trail_b anchors under the instance's parent and hides the item. attack_start shows
 * the item and cooldown hides it again.
 */
using GraphicsLoaderModule;
using UnityEngine;
using XftWeapon;

namespace FxModule
{
    public class TrailFxGraphicsService : FxGraphicsService
    {
        const string TRAIL_START_ACNHOR = "trail_a";
        const string TRAIL_END_ACNHOR = "trail_b";

        public override GraphicsItemType Type => GraphicsItemType.ArtikulTrail;

        public override void HandleMoment(GraphicsItemController item, FxEventArgs args)
        {
            // Moments are ignored until the view has an instance, and moment names other than
            // these two leave visibility unchanged.
            var obj = item.View.Instance;
            if (obj == null)
                return;

            switch (args.moment)
            {
                case "attack_start":
                    item.Model.Visible = true;
                    break;
                case "cooldown":
                    item.Model.Visible = false;
                    break;
            }
        }

        public override void PostInstantiate(GraphicsItemController item)
        {
            var obj = item.View.Instance;
            if (obj == null)
                return;
            
            var trail = obj.GetComponentInChildren<XWeaponTrail>();
            // Both anchors must exist under the parent, because their transforms are read without
            // a null check.
            if (trail != null && obj.transform.parent != null)
            {
                var root = obj.transform.parent.gameObject;
                var startAnchor = SolleTo.Utils.Unity.GameObjectUtils.FindChild(root, TRAIL_START_ACNHOR);
                var endAnchor = SolleTo.Utils.Unity.GameObjectUtils.FindChild(root, TRAIL_END_ACNHOR);
                trail.PointStart = startAnchor.transform;
                trail.PointEnd = endAnchor.transform;
                trail.Init();
            }

            item.Model.Visible = false;
        }

        public override FxEntries GetEntry(int id)
        {
            // Returns null while either content table is still unset, and also for an unknown
            // artikul id.
            if (InventoryModule.InventoryContentMap.Artikuls == null)
                return null;
            if (FxContentMap.Fx == null)
                return null;

            if (!InventoryModule.InventoryContentMap.Artikuls.TryGetValue(id, out var artikulEntry))
                return null;
            
            return artikulEntry.TrailFx;
        }
    }
}
