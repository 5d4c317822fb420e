/*
 * Registers six checks with the shared InputMediator that decide whether a player-interactive
 * entry fits the current input and game state. The mediator runs them in the order added and stops
 * at the first that fails, so the source and hold-type match runs first. The checks read the
 * player model, the selected item, the voxel ray hit and the shapes. Dispose removes the same
 * method groups, which compare equal to the delegates that were added.
 */
using SolleTo.Infrastructure;
using CraftyVoxelEngine;
using CraftyVoxelEngine.Content;
using InventoryModule;

namespace InteractiveInputModule
{
    public class InputMediatorDefaultValidators : SharedObject
    {
        private InputMediator inputMediator_;
        private PlayerModule.MyPlayer.MyPlayerModel playerModel_;

        public override void Init()
        {
            GetSharedObject(out playerModel_);
            GetSharedObject(out inputMediator_);

            inputMediator_.AddValidator(ValidateType);
            inputMediator_.AddValidator(ValidateZone);
            inputMediator_.AddValidator(ValidateCombatMode);
            inputMediator_.AddValidator(ValidateSelectedArtikul);
            inputMediator_.AddValidator(ValidateEnemyAround);
            inputMediator_.AddValidator(ValidateLooksAt);
        }

        public override void Dispose()
        {
            inputMediator_.RemoveValidator(ValidateType);
            inputMediator_.RemoveValidator(ValidateZone);
            inputMediator_.RemoveValidator(ValidateCombatMode);
            inputMediator_.RemoveValidator(ValidateSelectedArtikul);
            inputMediator_.RemoveValidator(ValidateEnemyAround);
            inputMediator_.RemoveValidator(ValidateLooksAt);
        }

        /// <summary>
        /// What the player looks at must be what the entry's looks_at names (unset or ANYWHERE: any):
        /// the voxel under the crosshair that can be dug or is interactive, a shape the player
        /// faces, or a player under the crosshair.
        /// </summary>
        private bool ValidateLooksAt(InputSource source, PlayerInteractiveEntries entry)
        {
            switch (entry.LooksAt)
            {
                case PlayerInteractiveData.LookAt.DIGGABLE_VOXEL:
                case PlayerInteractiveData.LookAt.INTERACTABLE_VOXEL:
                    VoxelInteractionModel interaction;
                    Voxel voxel;
                    VoxelsEntries voxelEntry;
                    // Passes only when the ray hit succeeded, a voxel exists at the hit cell and
                    // its type is in the content map. DIGGABLE_VOXEL then needs Durability above
                    // zero, and INTERACTABLE_VOXEL needs the Interactive flag.
                    return Shared.TryGet(out interaction) && interaction.rayHit.success
                        && Shared.Get<VoxelEngine>().core.GetVoxel(interaction.rayHit.Full, out voxel)
                        && VoxelContentMap.Voxels.TryGetValue(voxel.Value, out voxelEntry)
                        && (entry.LooksAt == PlayerInteractiveData.LookAt.DIGGABLE_VOXEL ? voxelEntry.Durability > 0 : voxelEntry.Interactive);
                case PlayerInteractiveData.LookAt.SHAPE:
                    ShapesModule.ShapeManager shapes;
                    return Shared.TryGet(out shapes) && shapes.Shapes != null && shapes.Shapes.Exists(shape => shape.Model.HasPlayerFocus);
                case PlayerInteractiveData.LookAt.PLAYMATE:
                    return playerModel_.model.projectileTarget.hit.actor != null;
            }
            return true;
        }

        private bool ValidateCombatMode(InputSource source, PlayerInteractiveEntries entry)
        {
            // Any always passes. Otherwise inCombatOnly, true only for Yes, must equal the combat
            // state, so a Yes entry needs combat and any other value needs the player out of
            // combat.
            return entry.PvpMode == PlayerInteractiveData.PvpMode.Any
                   || entry.inCombatOnly == playerModel_.model.combat.InCombat;
        }

        private bool ValidateEnemyAround(InputSource source, PlayerInteractiveEntries entry)
        {
            // None passes, Targeted needs the player looking at an enemy, and Nearby needs the
            // player not looking at one; any other value fails.
            if (entry.NearEnemies == PlayerInteractiveData.NearEnemies.None)
            {
                return true;
            }

            if (entry.NearEnemies == PlayerInteractiveData.NearEnemies.Targeted
                && playerModel_.LookingAtEnemy)
            {
                return true;
            }

            if (entry.NearEnemies == PlayerInteractiveData.NearEnemies.Nearby
                && !playerModel_.LookingAtEnemy)
            {
                return true;
            }

            return false;
        }

        private bool ValidateSelectedArtikul(InputSource source, PlayerInteractiveEntries entry)
        {
            if (entry.InHand == PlayerInteractiveData.InHand.Hand)
            {
                return true;
            }

            int artikul = playerModel_.model.SelectedArtikul;

            // Voxel entries need a selected item whose VoxelId is positive. Every other non-Hand
            // entry needs a weapon, further limited to ranged for Weapon entries and to non-ranged
            // for Melee entries.
            if (entry.voxelOnly)
            {
                ArtikulsEntries articul = InventoryModuleController.GetArticul(artikul);
                if (articul.VoxelId <= 0)
                {
                    return false;
                }
            }
            else
            {
                ArtikulsEntries weaponArt;
                if (!InventoryModuleController.TryGetWeapon(artikul, out weaponArt))
                {
                    return false;
                }

                if (entry.rangedOnly && !weaponArt.ranged)
                {
                    return false;
                }

                if (entry.meleeOnly && weaponArt.ranged)
                {
                    return false;
                }
            }

            return true;
        }

        private bool ValidateType(InputSource source, PlayerInteractiveEntries entry)
        {
            // Both the source kind and the hold type must match. For example, a Button Click from
            // the HUD fails every entry whose Place is not Button or whose Action is not Click.
            return source.source == entry.Place && source.holdType == entry.Action;
        }

        private bool ValidateZone(InputSource source, PlayerInteractiveEntries entry)
        {
            // Buttons skip the zone check and never read inputInstance, which can differ from the
            // screen's current touch.
            if (source.source == PlayerInteractiveData.Source.Button)
            {
                return true;
            }

            bool isUI = source.inputInstance.IsUI || source.inputInstance.IsIgnoredUI;
            if (source.source == PlayerInteractiveData.Source.DragUtility)
            {
                // Drag input counts only off UI and only when the instance is a Rotate gesture.
                return
                   !isUI
                    && source.inputInstance.type == MobileInputType.Rotate;
            }

            if (source.source == PlayerInteractiveData.Source.Screen)
            {
                return !isUI;
            }
            // Sources other than Button, DragUtility and Screen pass.
            return true;
        }
    }
}
