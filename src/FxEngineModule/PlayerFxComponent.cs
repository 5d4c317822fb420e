/*
 * Builds the fx graphics items for the player's selected artikul. Once on Init, and whenever the
 * artikul graphics item's loaded id changes, it removes the previous fx items and adds several new
 * ones: a projectile fx item with a preloaded pool, a trail item, and one fx item for each other
 * artikul fx entry. When no entry is for attackCollision, it also adds the default collision fx.
 * The new items are anchored to the body or artikul model. Subclasses set the Unity layer, the
 * artikul graphics type and the death behaviour.
 */
using GraphicsLoaderModule;
using InventoryModule;
using PlayerModule.Playmate;
using UnityEngine;

namespace FxEngineModule
{
    public class PlayerFxComponent : PlayerFxComponentBase
    {
        private GraphicsItemController projectileGraphics_;
        private GraphicsItemModel artikulGraphicsItem_;

        protected virtual int UnityLayer {
            get { return -1; }
        }
        
        protected virtual GraphicsItemType ArtikulGraphicsType {
            get { return GraphicsItemType.UsableArtikulModel; }
        }
        protected virtual bool DisposeOnDeath
        {
            get { return true; }
        }

        /// <summary>
        /// base.Init runs first; the fx are then built at once rather than waiting for the first
        /// loaded id change.
        /// </summary>
        public override void Init()
        {
            base.Init();
            playerModel_.Died += HandleDied;
            playerModel_.SelectedArtikulChanged += HandleSelectedArtikulChanged;
            playerModel_.AimingChanged += HandleAimingChanged;
            SubscribeArtikulGraphics();
            HandleArtikulGraphicsItemLoadedIdChanged();
        }

        private void HandleDied()
        {
            if (DisposeOnDeath)
            {
                Dispose();
            }
        }

        /// <summary>
        /// Unsubscribes all player and artikul handlers before base.Dispose removes the fx items.
        /// </summary>
        public override void Dispose()
        {
            playerModel_.Died -= HandleDied;
            playerModel_.SelectedArtikulChanged -= HandleSelectedArtikulChanged;
            playerModel_.AimingChanged -= HandleAimingChanged;
            if (artikulGraphicsItem_ != null)
            {
                artikulGraphicsItem_.LoadedIdChanged -= HandleArtikulGraphicsItemLoadedIdChanged;
            }
            base.Dispose();
        }

        /// <summary>
        /// Moves the LoadedIdChanged subscription to the first item whose service type is
        /// ArtikulGraphicsType, unsubscribing the old item first so the handler is never attached
        /// twice; with no such item the field stays null.
        /// </summary>
        private void SubscribeArtikulGraphics()
        {
            if (artikulGraphicsItem_ != null)
            {
                artikulGraphicsItem_.LoadedIdChanged -= HandleArtikulGraphicsItemLoadedIdChanged;
            }
            artikulGraphicsItem_ = null;
            foreach (GraphicsAnimatorItemController item in graphics_.items_)
            {
                if (item.Model.Service.Type == ArtikulGraphicsType)
                {
                    artikulGraphicsItem_ = item.Model;
                    break;
                }
            }
            if (artikulGraphicsItem_ != null)
            {
                artikulGraphicsItem_.LoadedIdChanged += HandleArtikulGraphicsItemLoadedIdChanged;
            }
        }

        private void HandleArtikulGraphicsItemLoadedIdChanged()
        {
            // With hideFx set this returns before unloading, so fx items already added stay in
            // place.
            if (DeveloperSettings.hideFx)
            {
                return;
            }
            UnloadAllFxItems();
            ArtikulsEntries artikulEntry;
            if (!InventoryContentMap.Artikuls.TryGetValue(playerModel_.SelectedArtikul, out artikulEntry))
            {
                return;
            }

            SubscribeArtikulGraphics();
            // Fx anchor to the body model when it has a bundle, otherwise to the artikul item
            // found above.
            GraphicsItemModel artikulGraphics = graphics_.BodyModel != null && graphics_.BodyModel.Bundle != null ? graphics_.BodyModel : artikulGraphicsItem_;
            if (artikulGraphics == null || artikulGraphics.Disposed) 
            {
               return;
            }
            // The projectile item is added and tracked even when the artikul has no projectile fx
            // entry.
            projectileGraphics_ = graphics_.AddItem(GraphicsItemType.ProjectileFx);
            projectileGraphics_.Model.UnityLayer = UnityLayer;
            if (artikulEntry.ProjectileFxEntries.Length > 0)
            {
                var entry = artikulEntry.ProjectileFxEntries[0];
                // The preload size covers the shots fired during one projectile's duration:
                // ProjectilesPerShot 1, SafeDuration 1.5 and Cooldown 0.4 give 3.75, cut to 3,
                // then clamped between ProjectilesPerShot and maxPreloadProjectileFx.
                int amount = (int) (artikulEntry.ProjectilesPerShot * entry.SafeDuration / artikulEntry.Cooldown);
                amount = Mathf.Clamp(amount, artikulEntry.ProjectilesPerShot, FxEngineContentMap.FxSettings.maxPreloadProjectileFx);
                // These args match the ones ProjectileFxGraphicsService uses, so the preloaded
                // instances sit in the pool it later draws from for this fx id.
                var args = new FxArgs<ProjectilesModule.ProjectileFxInstance>(entry.Id, entry.SafeMaxAmount);
                var pool = Shared.Get<FxPoolManager>();
                pool.Preload(args, amount);
                projectileGraphics_.Load(entry.Id);
            }

            fxItems_.Add(projectileGraphics_);
            GraphicsItemController trailFxItem = graphics_.AddItem(GraphicsItemType.ArtikulTrail);
            trailFxItem.Model.UnityLayer = UnityLayer;
            trailFxItem.Load(playerModel_.SelectedArtikul);
            fxItems_.Add(trailFxItem);
            int missileFx = FxMoments.NameToId("missile");
            int trailFx = FxMoments.NameToId("trail");
            int attackCollisionFx = FxMoments.NameToId("attackCollision");
            bool hasAttackCollisionFx = false;
            // Missile and trail entries are skipped because the projectile and trail items cover
            // those moments.
            foreach (FxEntries entry in artikulEntry.FxEntries)
            {
                if (entry.MomentId == missileFx || entry.MomentId == trailFx)
                {
                    continue;
                }
                if (entry.MomentId == attackCollisionFx)
                {
                    hasAttackCollisionFx = true;
                }
                GraphicsItemController fxItem = graphics_.AddItem(GraphicsItemType.Fx);
                fxItem.Model.UnityLayer = UnityLayer;
                fxItem.Load(entry.Id);
                artikulGraphics.AddAnchoredChild(fxItem.Model);
                fxItems_.Add(fxItem);

            }
            // Falls back to the configured collision fx only when no artikul entry is for
            // attackCollision.
            if (!hasAttackCollisionFx)
            {
                AddFx(FxEngineContentMap.FxSettings.attackCollisionFx);
            }
            artikulGraphics.AddAnchoredChild(projectileGraphics_.Model, trailFxItem.Model);
        }

        /// <summary>
        /// Clearing projectileGraphics_ keeps aiming changes from touching an item that has already
        /// been removed.
        /// </summary>
        protected override void UnloadAllFxItems()
        {
            projectileGraphics_ = null;
            base.UnloadAllFxItems();
        }

        private void HandleSelectedArtikulChanged(int artikulId)
        {
            // The subscription is refreshed first; otherwise the rebuild is left to the next
            // loaded id change.
            SubscribeArtikulGraphics();
            if (artikulGraphicsItem_ != null && artikulGraphicsItem_.Status == LoadingStatus.Instantiated && playerModel_.visual.bodyView != null && !playerModel_.visual.bodyView.supportsItem) // ситуация, когда арт уже есть на анкоре
            {
                HandleArtikulGraphicsItemLoadedIdChanged(); // надо восстановить сплД, если ситуация изменилась на противоположную, приходится грузить артикул заново
            }
        }

        /// <summary>
        /// Layer -1 while aiming, the class layer otherwise; in the FPS variant this switches
        /// between -1 and 9.
        /// </summary>
        private void HandleAimingChanged(bool aiming)
        {
            if (projectileGraphics_ != null)
            {
                projectileGraphics_.Model.UnityLayer = aiming ? -1 : UnityLayer;
            }
        }


    }
}
