/*
 * Per-player graphics component that reacts to thermal imaging. While it is active, the player is
 * tinted toward the configured ability color and every graphics item is moved to layer 20.
 * Otherwise the tint goes to transparent black and the items go to layer 0. Update runs on Init,
 * on every state change, when graphics load and when an item is added, so newly loaded items pick
 * up the current state. Colour changes tween over 0.6 seconds through ApplyColor.
 */
using System.Collections.Generic;
using DG.Tweening;
using EquipmentModule;
using UnityEngine;
using GraphicsLoaderModule;
using PlayerModule;
using PlayerModule.Playmate;

namespace ThermalImagingModule
{
    public class PlayerThermalImagingComponent : PlayerGraphicsComponent
    {
        /// <summary>
        /// Color32(0, 0, 0, 0) converts to fully transparent black.
        /// </summary>
        private static readonly Color THERMAL_IMAGING_DEACTIVATED_COLOR = new Color32(0, 0, 0, 0);
        /// <summary>
        /// Static and shared by all instances, but UpdateLayers fills and clears it within a single
        /// call, so it is empty between calls.
        /// </summary>
        private static Dictionary<Component, int> backupLayers = new Dictionary<Component, int>();
        
        private Tween coloringTween_;
        /// <summary>
        /// Starts as default(Color), which equals the deactivated colour. The first Update with
        /// imaging off therefore applies that colour directly instead of starting a tween.
        /// </summary>
        private Color lastTargetColor_;
        private PlayerEquipmentComponent playerEquipmentComponent_;
        private ThermalImagingPermanentController thermalImagingPermanentController_;
        
        public PlayerThermalImagingComponent()
        {
        
        }

        public override void Dispose()
        {
            if (thermalImagingPermanentController_ != null)
            {
                thermalImagingPermanentController_.ThermalImagingStateChanged -= HandleThermalImagingStateChanged;
            }
            
            // Stops a running tween so it no longer writes to the player's tint after disposal.
            if (coloringTween_ != null)
            {
                coloringTween_.Kill();
            }
        }

        public override void Init()
        {
            base.Init();
            
            // Update runs before the graphics events are hooked; it returns early if graphics_ is
            // null.
            if (Shared.TryGet(out thermalImagingPermanentController_))
            {
                thermalImagingPermanentController_.ThermalImagingStateChanged += HandleThermalImagingStateChanged;
                Update();
            }
            else
            {
                Exc.Report(3003, "ThermalImagingPermanentController not found");
            }
            
            if(graphics_ != null)
            {
                graphics_.Loaded += HandleGraphicsLoaded;
                graphics_.ItemAdded += HandleItemAdded;
            }
        }

        private void HandleItemAdded(GraphicsAnimatorItemController obj)
        {
            Update();
        }

        private void HandleGraphicsLoaded()
        {
            Update();
        }

        private void HandleThermalImagingStateChanged()
        {
            Update();
        }
        
        private void Update()
        {
            if (graphics_ == null)
            {
                return;
            }

            UpdateAbilityColor();
            UpdateLayers();
        }

        /// <summary>
        /// A new target colour kills any running tween and tweens from the current ByAbility tint
        /// to the target over 0.6 seconds. If the target is unchanged and no tween is playing, the
        /// colour is applied at once, for example to reapply it after graphics reload. If the
        /// target is unchanged and a tween is playing, it is left to finish.
        /// </summary>
        private void UpdateAbilityColor()
        {
            var targetColor = thermalImagingPermanentController_.ThermalImagingActivated 
                ? ThermalImagingContentMap.ThermalImagingSettings.ThermalImagingAbilityColor 
                : THERMAL_IMAGING_DEACTIVATED_COLOR;

            // start new tween
            if (lastTargetColor_ != targetColor)
            {
                lastTargetColor_ = targetColor;

                if (coloringTween_ != null)
                {
                    coloringTween_.Kill();
                }

                coloringTween_ = DOTween.To(() => playerModel_.tint.ByAbility, ApplyColor, targetColor, 0.6f);
            }
            else if (coloringTween_ == null || !coloringTween_.IsPlaying())
            {
                ApplyColor(targetColor);
            }
        }

        /// <summary>
        /// Marks the tint Dirty after changing it.
        /// </summary>
        private void ApplyColor(Color color)
        {
            playerModel_.tint.ByAbility = color;
            playerModel_.tint.Dirty = true;
        }
        
        /// <summary>
        /// Records each collider's layer, sets each item's UnityLayer, then writes the recorded
        /// layers back. Whatever UnityLayer changes, every collider's GameObject ends up on the
        /// layer it had before.
        /// </summary>
        private void UpdateLayers()
        {
            int newLayer = thermalImagingPermanentController_.ThermalImagingActivated ? 
                20 : 0;
            
            foreach (GraphicsAnimatorItemController graphicsItemController in graphics_.Items)
            {
                var colliders = graphicsItemController.Model.colliders;
                if (colliders != null)
                {
                    for (int i = 0; i < colliders.Length; i++)
                    {
                        var collider = colliders[i];
                        // ContainsKey keeps the first recorded value. A collider listed under two
                        // items is recorded before any item's layer change, not after the first
                        // one.
                        if (collider != null && !backupLayers.ContainsKey(collider))
                        {
                            backupLayers[collider] = collider.gameObject.layer;
                        }
                    }
                }
                
                graphicsItemController.Model.UnityLayer = newLayer;
            }
            
            foreach (var collider in backupLayers)
            {
                collider.Key.gameObject.layer = collider.Value;
            }
            
            backupLayers.Clear();
        }
    }
}
