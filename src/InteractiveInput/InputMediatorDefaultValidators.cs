/*
 * Supplies five stock rules that InputMediator runs on every candidate entry. The input kind must
 * match the entry, screen and stick input must be off UI, and the entry's combat, enemy and
 * held-item conditions must hold. Init registers them and Dispose removes the same method
 * delegates.
 */
using SolleTo.Infrastructure;
using CraftyVoxelEngine;
using InventoryModule;
using MyPlayerInput;
using PlayerModule.MyPlayer;

namespace InteractiveInput
{
    public class InputMediatorDefaultValidators : SharedObject
    {
        private MyPlayerModel playerModel_;
        private InputMediator inputMediator_;

        public override void Init() {
            this.GetSharedObject(out playerModel_);
            this.GetSharedObject(out inputMediator_);

            // Registration order is evaluation order, so a type mismatch rejects an entry before
            // the other checks run.
            inputMediator_.AddValidator(ValidateType);
            inputMediator_.AddValidator(ValidateZone);
            inputMediator_.AddValidator(ValidateCombatMode);
            inputMediator_.AddValidator(ValidateSelectedArtikul);
            inputMediator_.AddValidator(ValidateEnemyAround);
        }

        public override void Dispose() {
            inputMediator_.RemoveValidator(ValidateType);
            inputMediator_.RemoveValidator(ValidateZone);
            inputMediator_.RemoveValidator(ValidateCombatMode);
            inputMediator_.RemoveValidator(ValidateSelectedArtikul);
            inputMediator_.RemoveValidator(ValidateEnemyAround);
        }
        
        private bool ValidateCombatMode(InputSource source, PlayerInteractiveEntries entry) {
            // pvp_mode None passes. Any other value passes only when inCombatOnly, which is true
            // just for pvp_mode In, matches the player's combat state.
            return entry.pvp_mode == (int) PlayerInteractiveData.PVPMode.None || entry.inCombatOnly == playerModel_.model.combat.InCombat;
        }
        
        private bool ValidateEnemyAround(InputSource source, PlayerInteractiveEntries entry) {
            // Any near_enemies value other than the three named here falls through to false.
            if (entry.near_enemies == (int) PlayerInteractiveData.NearEnemies.DoesntMatter) return true;
            if (entry.near_enemies == (int) PlayerInteractiveData.NearEnemies.In && playerModel_.LookingAtEnemy) return true;
            if (entry.near_enemies == (int) PlayerInteractiveData.NearEnemies.NotIn && !playerModel_.LookingAtEnemy) return true;
            return false;
        }
        
        private bool ValidateSelectedArtikul(InputSource source, PlayerInteractiveEntries entry) {
            // in_hand None needs nothing in hand. A voxel entry needs an article with a positive
            // voxel_id, and any other entry needs a weapon, further split by ranged or melee.
            if (entry.in_hand == (int) PlayerInteractiveData.InHand.None) return true;

            int id = playerModel_.model.SelectedArtikul;
            if (entry.voxelOnly) {
                var artikul = InventoryModuleController.GetArticul(id);
                if (artikul.voxel_id <= 0) {
                    return false;
                }
            }
            else {
                ArtikulsEntries art;
                var state = InventoryModuleController.TryGetWeapon(id, out art);
                if (!state) return false;
                if (entry.rangedOnly && !art.ranged) return false;
                if (entry.meleeOnly && art.ranged) return false;
            }

            return true;
        }

        private bool ValidateType(InputSource source, PlayerInteractiveEntries entry) {
            // Binds entries to the input kind: a Screen Click, for instance, matches only entries
            // with place Screen and action Click.
            return source.source == entry.place && source.holdType == entry.action;
        }

        private bool ValidateZone(InputSource source, PlayerInteractiveEntries entry) {
            // Buttons pass whatever the pointer. Stick input must be a Rotate pointer off UI,
            // screen input only needs to be off UI, and other sources pass.
            if (source.source == (int) PlayerInteractiveData.Source.Button) return true;
            
            var ui = source.inputInstance.IsUI || source.inputInstance.IsIgnoredUI;
            if (source.source == (int) PlayerInteractiveData.Source.Stick) {
                return !ui && source.inputInstance.type == MobileInputType.Rotate;
            }

            if (source.source == (int) PlayerInteractiveData.Source.Screen) {
                return !ui;
            }

            return true;
        }
    }
}
