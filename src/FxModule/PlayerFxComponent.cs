/*
 * Rebuilds the fx graphics attached to the player's weapon whenever the selected artikul changes
 * or the body model finishes configuring. Each rebuild removes the previous fx items. It then adds
 * a projectile fx item, a trail item and one fx item per remaining artikul fx entry, and anchors
 * them all to a parent model. In first-person mode, set by the two-argument constructor, the
 * parent is an FPS usable-artikul item and the items use the given Unity layer. Otherwise the
 * parent is the body model and the layer stays -1.
 */
using Common.ArtikulGraphics.Fx.Graphics;
using SolleTo.Content;
using GraphicsLoaderModule;
using PlayerModule.MyPlayer;


namespace FxModule
{
    public class PlayerFxComponent : PlayerFxComponentBase
    {
        private bool fpsMode_;
        private int unityLayer_ = -1;

        public PlayerFxComponent()
        {
        }

        public PlayerFxComponent(GraphicsAnimatorBundle graphics, int unityLayer) : base(graphics)
        {
            fpsMode_ = true;
            unityLayer_ = unityLayer;
        }

        /// <summary>
        /// The Configured handler is added only when a body model exists at Init, and Dispose
        /// checks for it the same way.
        /// </summary>
        public override void Init()
        {
            base.Init();
            this.playerModel.SelectedArtikulChanged += HandleSelectedArtikulChanged;
            if (graphics_.BodyModel != null)
                graphics_.BodyModel.Configured += HandleGraphicsLoaded;
        }

        public override void Dispose()
        {
            this.playerModel.SelectedArtikulChanged -= HandleSelectedArtikulChanged;
            if (graphics_ != null && graphics_.BodyModel != null)
                graphics_.BodyModel.Configured -= HandleGraphicsLoaded;
            base.Dispose();
        }
        
        private void HandleGraphicsLoaded(GraphicsItemModel m)
        {
            HandleSelectedArtikulChanged(playerModel.SelectedArtikul);
        }

        /// <summary>
        /// Old items are unloaded before the artikul lookup, so an unknown id leaves the player
        /// with no fx at all.
        /// </summary>
        private void HandleSelectedArtikulChanged(int artikulId)
        {
            UnloadAllFxItems();
            if (!InventoryModule.InventoryContentMap.Artikuls.TryGetValue(artikulId, out var artikulEntry))
                return;

            GraphicsItemModel parentModel = null;
            if (fpsMode_)
            {
                // The loop does not break, so when several FPS usable items exist, the last one
                // becomes the parent.
                foreach (var item in graphics_.items_)
                {
                    if (item.Model.Service.Type == GraphicsItemType.UsableArtikulModelFps)
                        parentModel = item.Model;
                }
            }
            else
            {
                parentModel = graphics_.BodyModel;
            }

            // Without a live parent there is nothing to anchor the new items to, so the rebuild
            // stops after the unload.
            if (parentModel == null)
                return;
            if (parentModel.Disposed)
                return;

            var projectileFx = graphics_.AddItem(GraphicsItemType.ProjectileFx);
            projectileFx.Model.UnityLayer = unityLayer_;
            // The projectile item is added even when the artikul has no projectile entries, and in
            // that case it is never loaded. Only the first projectile entry is used.
            if (artikulEntry.ProjectileFxEntries.Length > 0)
                projectileFx.Load(artikulEntry.ProjectileFxEntries[0].id);
            fxItems_.Add(projectileFx);

            var trailFx = graphics_.AddItem(GraphicsItemType.ArtikulTrail);
            trailFx.Model.UnityLayer = unityLayer_;
            trailFx.Load(artikulId);
            fxItems_.Add(trailFx);

            // Missile and trail moments are skipped here because the projectile and trail items
            // added above handle those moments.
            int missileMoment = FxMoments.NameToId("missile");
            int trailMoment = FxMoments.NameToId("trail");
            for (var i = 0; i < artikulEntry.FxEntries.Length; i++)
            {
                var item = artikulEntry.FxEntries[i];
                if (item.moment_id == missileMoment || item.moment_id == trailMoment)
                    continue;
                var fxItem = graphics_.AddItem(GraphicsItemType.Fx);
                fxItem.Model.UnityLayer = unityLayer_;
                fxItem.Load(item.id);
                    
                parentModel.AddAnchoredChild(fxItem.Model);
                fxItems_.Add(fxItem);
            }
            parentModel.AddAnchoredChild(projectileFx.Model, trailFx.Model);
        }

        
    }
}
