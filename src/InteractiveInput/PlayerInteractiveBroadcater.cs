/*
 * Turns the reported input action into player behaviour and adds four world-aware validators to
 * InputMediator. The validators check editor mode, item wear, what the player points at and
 * whether a voxel can be dug. The raycast check also writes the hit position into the source,
 * which the mediator copies to the model. When the model's action changes, HandleAction maps it to
 * a UI action or places a voxel, unless allowDirectActionHandle is off.
 */
using SolleTo.Infrastructure;
using CraftyVoxelEngine;
using InventoryModule;
using PlayerModule;
using PlayerModule.MyPlayer;
using RaycastModule;

namespace InteractiveInput
{
    public class PlayerInteractiveBroadcater : SharedObject
    {
        private InputMediator inputMediator_;
        private InteractiveInputModel interactiveInputModel_;
        private InventoryModel inventoryModel_;
        private MyPlayerModel myPlayerModel_;
        private RaycastController raycastController_;
        private VoxelInteractionPermanent voxelInteraction_;
        /// <summary>
        /// When false, model action changes are ignored here, but the public HandleAction still
        /// runs when called directly.
        /// </summary>
        public bool allowDirectActionHandle;
        
        public override void Dispose() {
            if (inputMediator_ != null) {
                inputMediator_.RemoveValidator(ValidateEditorMode);
                inputMediator_.RemoveValidator(ValidateWear);
                inputMediator_.RemoveValidator(ValidateRaycast);
                inputMediator_.RemoveValidator(ValidateDiggable);
            }

            if (interactiveInputModel_ != null) {
                interactiveInputModel_.InputActionChanged -= HandleAction;
            }
        }
        
        public override void Init() {
            allowDirectActionHandle = true;
        }

        public override void OnDataLoaded() {
            this.GetSharedObject(out inputMediator_);
            this.GetSharedObject(out interactiveInputModel_);
            this.GetSharedObject(out myPlayerModel_);
            this.GetSharedObject(out inventoryModel_);
            this.GetSharedObject(out raycastController_);
            this.GetSharedObject(out voxelInteraction_);
        
            interactiveInputModel_.InputActionChanged += HandleAction;

            inputMediator_.AddValidator(ValidateEditorMode);
            inputMediator_.AddValidator(ValidateWear);
            inputMediator_.AddValidator(ValidateRaycast);
            inputMediator_.AddValidator(ValidateDiggable);
        }        
        /// <summary>
        /// Attack and Dig both map to an Attack UI action, and Idle maps to None. Build places a
        /// voxel only when voxel interaction is on and AllowBuild(false) agrees. Every action
        /// except Idle, including ones without a case here, also invokes the interrupting action.
        /// </summary>
        public void HandleAction(InputPlayerAction inputPlayerAction) {
            switch (inputPlayerAction) {
                case InputPlayerAction.Attack:
                    myPlayerModel_.UiAction = EntityActionController.ActionType.Attack;
                    break;
                case InputPlayerAction.Dig:
                    myPlayerModel_.UiAction = EntityActionController.ActionType.Attack;
                    break;
                case InputPlayerAction.Build:
                    if (voxelInteraction_.Enable && voxelInteraction_.interaction.logic.AllowBuild(false)) {
                        voxelInteraction_.interaction.controller.SetVoxel();
                    }
                    break;
                case InputPlayerAction.Idle:
                    myPlayerModel_.UiAction = EntityActionController.ActionType.None;
                    break;
            }

            if (inputPlayerAction != InputPlayerAction.Idle) {
                myPlayerModel_.model.InvokeInterruptingAction();
            }
        }

        /// <summary>
        /// Handles InputActionChanged, which the model raises only on real changes and not for a
        /// blocked Activate.
        /// </summary>
        private void HandleAction() {
            if (!allowDirectActionHandle) return;
            HandleAction(interactiveInputModel_.InputAction);
        }

        private bool ValidateDiggable(InputSource source, PlayerInteractiveEntries entry) {
            // Only Dig entries aimed at voxels are checked. The player must not be looking at an
            // enemy, voxel interaction must be on, and the targeted voxel's durability must be
            // above zero.
            if (entry.player_action == (int) InputPlayerAction.Dig && entry.looks_at == (int) PlayerInteractiveData.LooksAt.Voxel) {
                return !myPlayerModel_.LookingAtEnemy && voxelInteraction_.Enable && voxelInteraction_.interaction.model.Data.Durability > 0;
            }

            return true;
        }

        private bool ValidateEditorMode(InputSource source, PlayerInteractiveEntries entry) {
            // Any editor-dependent entry fails while voxel interaction is off. Otherwise creative
            // mode must equal inCreativeModeOnly.
            if (entry.editor_mode == (int) PlayerInteractiveData.EditorMode.DoesntMatter) return true;
            return voxelInteraction_.Enable && voxelInteraction_.interaction.model.isCreativeMode == entry.inCreativeModeOnly;
        }

        private bool ValidateRaycast(InputSource source, PlayerInteractiveEntries entry) {
            if (entry.player_action == (int) InputPlayerAction.Attack ||
                entry.player_action == (int) InputPlayerAction.Build ||
                entry.player_action == (int) InputPlayerAction.Move) {

                // Move from a UI pointer is rejected before any raycast.
                if (entry.player_action == (int) InputPlayerAction.Move && source.inputInstance.IsUI) {
                    return false;
                }
                
                if (entry.looks_at == (int) PlayerInteractiveData.LooksAt.Voxel ||
                    entry.looks_at == (int) PlayerInteractiveData.LooksAt.VoxelOrFluid) {
                    // Screen input casts its own voxel ray from the touch position, up to
                    // activateDistance, and stores the hit as the interaction's lookAt. Other
                    // sources reuse the interaction's current rayHit, and with interaction off the
                    // hit stays EmptyMessage.
                    var ignoreUIRaycast = source.source == (int) PlayerInteractiveData.Source.Screen;
                    var voxelHit = VoxelRaycastHit.EmptyMessage;
                    
                    if (ignoreUIRaycast) {
                        // With a ranged weapon, projectiles are skipped and no-collide voxels are
                        // not; without one, it is the other way round.
                        var args = new RaycastArgs {
                            typeMask = RaycastTypeMask.Voxels,
                            origin = (UnityEngine.Vector3) source.inputInstance.CurrentPosition,
                            originType = RaycastOrigin.Screen,
                            voxelDistance = MyPlayerInputContentMap.PlayerSettings.activateDistance,
                            ignoreNoCollide = !myPlayerModel_.IsRangedWeapon,
                            ignoreProjectile = myPlayerModel_.IsRangedWeapon
                        };
                        raycastController_.Raycast(args, out var result);
                        voxelHit = result.voxelHit;

                        if (voxelInteraction_.Enable) {
                            voxelInteraction_.interaction.model.lookAt = voxelHit; 
                        }
                    }
                    else if (voxelInteraction_.Enable) {
                        voxelHit = voxelInteraction_.interaction.model.rayHit;
                    }

                    // Build targets the hit's Free coordinates and other actions its Full ones.
                    // The position is written to the shared source even when the hit failed.
                    source.position = entry.player_action == (int) InputPlayerAction.Build ? voxelHit.Free.ToVector() : voxelHit.Full.ToVector();
                    return voxelHit.success;
                }
            }
            return true;
        }

        private bool ValidateWear(InputSource source, PlayerInteractiveEntries entry) {
            // A broken selected item blocks Dig and Attack outside creative mode. The error is
            // raised once per source and only in the first ProcessInput pass. Two Attack entries
            // on one click produce one report, and later hold re-validations produce none.
            if (entry.player_action == (int) InputPlayerAction.Dig || entry.player_action == (int) InputPlayerAction.Attack) {

                if (inventoryModel_.SelectedSlot.IsBroken) {
                    if (voxelInteraction_.Enable && voxelInteraction_.interaction.model.isCreativeMode) return true;

                    if (source.virgin && !source.exceptionReported) {
                        Exc.Report(3504, null, null, inventoryModel_.SelectedSlot.Entry.title);
                        source.exceptionReported = true;
                    }
                    return false;
                }
            }
            return true;
        }
    }
}
