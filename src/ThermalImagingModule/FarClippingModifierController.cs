/*
 * Switches the playmate far-clipping distances between normal values and thermal imaging values.
 * Init resolves the permanent controller and the clipping model, reporting error 3003 and stopping
 * if either is missing. Otherwise it subscribes to state changes and applies the current state
 * once. Dispose restores the model's defaults and unsubscribes.
 */
using PlayerModule;
using PlayerModule.MyPlayer;

namespace ThermalImagingModule
{
    public class FarClippingModifierController : SharedObject
    {
        private PlaymateFarClippingModule.PlaymateFarClippingModel clippingModel_;
        private ThermalImagingPermanentController thermalImagingPermanentController_;

        public FarClippingModifierController()
        {
        }

        public override void Dispose()
        {
            // Null-conditional, because Init may have stopped before the model was found.
            clippingModel_?.RestoreToDefault();

            if (thermalImagingPermanentController_ != null)
            {
                thermalImagingPermanentController_.ThermalImagingStateChanged -= Update;
            }
        }
        
        public override void Init()
        {
            if (!TryGetSharedObject(out thermalImagingPermanentController_))
            {
                Exc.Report(3003, "ThermalImagingPermanentController not found");
                return;
            }

            if (!TryGetSharedObject(out clippingModel_))
            {
                Exc.Report(3003, $"{nameof(PlaymateFarClippingModule.PlaymateFarClippingModel)} not found");
                return;
            }
            
            thermalImagingPermanentController_.ThermalImagingStateChanged += Update;
            
            // Applies the current state right away, so the distances are correct before any change
            // event arrives.
            Update();
        }

        /// <summary>
        /// Example with default settings: when thermal imaging is active, equipment is visible to
        /// 60 and playmates to 120; otherwise both distances come from
        /// PlayerContentMap.PlayerEntity.
        /// </summary>
        private void Update()
        {
            clippingModel_.MaxPlaymateEquipmentDistance = thermalImagingPermanentController_.ThermalImagingActivated
                ? ThermalImagingContentMap.ThermalImagingSettings.thermalImagingEquipmentVisibleDistance
                : PlayerContentMap.PlayerEntity.EquipmentVisibleDistance;
            
            clippingModel_.MaxPlaymateDistance = thermalImagingPermanentController_.ThermalImagingActivated
                ? ThermalImagingContentMap.ThermalImagingSettings.thermalImagingPlayerLODMaxDistance
                : PlayerContentMap.PlayerEntity.playerLODMaxDistance;
        }
    }
}
