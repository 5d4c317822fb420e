/*
 * Shows a trash slot while an inventory item is dragged and asks for confirmation before deleting
 * an item dropped on it. The constructor builds a locked-down slot, anchors it to the parent,
 * hides it and subscribes to three drag events. A drag start shows the slot when both enable flags
 * are set, and a drop on it opens a dialogue whose callback clears the source and reports the
 * deletion. Any drop or cancel hides it again.
 */
using System;

using UnityEngine;

using SolleTo.Infrastructure;

using InventoryModel = InventoryModule.InventoryModel;
using SlotModel = InventoryModule.SlotModel;

using DialogWindowManager = WindowsModule.DialogWindowManager;

namespace InventoryViewModule {
    [Obsolete]
    public class TrashSlotController : IDisposable {
        /// <summary>
        /// Both flags must be true for the trash to show or accept drops; enableByState starts
        /// false and is set from outside.
        /// </summary>
        public bool enableByLogic = false;
        public bool enableByState = false;

        private DialogWindowManager dialogManager_;
        private InventoryDragInteractionController interaction_;
        private InventoryModel inventoryModel_;
        private SlotController trashSlot_;

        public TrashSlotController(Transform parent, bool enable) {
            enableByLogic = enable;
            Shared.Get<InventoryDragInteractionController>(out interaction_);
            Shared.Get<DialogWindowManager>(out dialogManager_);
            Shared.Get<InventoryModel>(out inventoryModel_);

            // The trash slot's model is locked: no events, no dragging out, no taking, marked
            // system.
            trashSlot_ = new SlotController(SlotViewType.Trash, new SlotModel(), null);
            trashSlot_.Model.AllowEvents = false;
            trashSlot_.Model.slotType = 'p';
            trashSlot_.Model.CanDrag = false;
            trashSlot_.Model.AllowTake = false;
            trashSlot_.Model.system = true;

            trashSlot_.SetParent(parent);
            // Anchored at the parent's left edge, 387 wide and 118 tall, centred vertically (59
            // above and below the middle).
            trashSlot_.View.Hierarchy.widget.SetAnchor(
                    parent.gameObject, 0, 0, 0.5f, -59, 0, 387, 0.5f, 59);

            SetTrashVisible(false);

            interaction_.DragCanceled += HandleDragCanceled;
            interaction_.SlotDragStarting += HandleSlotDragStarting;
            interaction_.SlotDragged += HandleSlotDragged;
        }

        #region IDisposable

        public void Dispose() {
            interaction_.SlotDragStarting -= HandleSlotDragStarting;
            interaction_.SlotDragged -= HandleSlotDragged;
            interaction_.DragCanceled -= HandleDragCanceled;
            trashSlot_.Dispose();
        }

        #endregion IDisposable

        private void HandleDeleteSlot(SlotModel slot) {
            // The source slot is emptied first, then the trash model, before the inventory model
            // is told which slot was deleted.
            slot.Clear();
            trashSlot_.Model.Clear();
            inventoryModel_.ReportDeleteSlot(slot);
        }

        private void HandleDragCanceled(SlotModel obj) {
            SetTrashVisible(false);
        }

        private void HandleSlotDragged(SlotModel source, SlotModel target) {
            // Deletion only happens after the dialogue's confirm callback; the trash is hidden
            // whether or not the drop hit it.
            if (enableByLogic && enableByState && target == trashSlot_.Model) {
                string text = string.Format(Localisations.Get("UI_Message_Delete_Item"), source.Entry.title);
                dialogManager_.ShowDialogue(text, () => HandleDeleteSlot(source));
            }
            SetTrashVisible(false);
        }

        private void HandleSlotDragStarting(SlotModel source) {
            InventorySeparateSlotsWindow invWnd;
            if (enableByLogic && enableByState && source.AllowEvents &&
                    HudSystem.GuiModuleHolder.TryGet<InventorySeparateSlotsWindow>(out invWnd)) {
                // Slots whose type is 'p' only show the trash while the separate-slots inventory
                // window is visible; other slot types show it whenever that window exists.
                if (source.slotType != 'p' || invWnd.Visible) {
                    SetTrashVisible(true);
                }
            }
        }

        private void SetTrashVisible(bool b) {
            trashSlot_.View.Container.gameObject.SetActive(b);
        }
    }
}
