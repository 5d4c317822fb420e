/*
 * Connects a player model's events to a CurrentAbilityController. Init hands the model to the
 * controller as its stats source and listens for EnabledChanged, and the enabled state then
 * decides whether the model's artikul, action and contact events are attached. Selecting an
 * artikul sets the ability, switching the action to AbilityUse starts it at the model's projectile
 * target, and contact events pass both start positions on unchanged. Init relies on playerModel
 * already being assigned.
 */
using SolleTo.Infrastructure;
using PlayerModule;
using InventoryModule;
using UnityEngine;

namespace AbilitiesModule
{
    public class PlaymateAbilityController : PlayerModule.PlayerComponent
    {
        /// <summary>
        /// Created in the constructor and kept for the component's whole life, so the ability state
        /// survives disable and enable.
        /// </summary>
        CurrentAbilityController currentAbilityController_;
		
        public PlaymateAbilityController()
		{
            currentAbilityController_ = new CurrentAbilityController();
		}

        public override void Init()
        {
            currentAbilityController_.SetStatsModel( playerModel );
            // Only the handler is hooked here; the model events stay unattached until
            // EnabledChanged is first raised.
            EnabledChanged += HandleEnabledChanged;
        }

        void HandleEnabledChanged()
        {
            // Handlers are attached only while enabled and detached on disable, so a disabled
            // component gets no artikul, action or contact events.
            if (Enabled)
            {
                playerModel.SelectedArtikulChanged += OnArtikulUpdated;
                playerModel.ActionChanged += HandleActionChanged;
                playerModel.AbilityUseContact += OnAbilityContacted;
            }
            else
            {
                playerModel.SelectedArtikulChanged -= OnArtikulUpdated;
                playerModel.ActionChanged -= HandleActionChanged;
                playerModel.AbilityUseContact -= OnAbilityContacted;
            }
        }

        void HandleActionChanged()
        {
            // The ability starts only on AbilityUse; any other action change is ignored.
            if ( playerModel.Will == PlayerModule.MyPlayer.PlayerModelAction.AbilityUse )
            {
                currentAbilityController_.AbilityStart( playerModel.projectileTarget );
            }
        }

        void OnAbilityContacted(Vector3 projectileStartPosition, Vector3 correcterdProjectileStartPosition)
        {
            currentAbilityController_.AbilityContactHappened(projectileStartPosition, correcterdProjectileStartPosition);
        }

        void OnArtikulUpdated(int articulId)
        {
            // The artikul looked up by id goes to SetAbility unchecked, so whatever GetArticul
            // returns for an unknown id reaches the controller.
            var articul = InventoryModuleController.GetArticul(articulId);
            currentAbilityController_.SetAbility(articul);
        }
    }
}
