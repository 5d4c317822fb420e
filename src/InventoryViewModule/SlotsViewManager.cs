using System;
using System.Collections.Generic;
using EquipmentViewModule;
using InventoryModule;
using UnityEngine;

namespace InventoryViewModule
{
    /// <summary>
    /// A slot view for each slot model, in order under the parent; a click on one selects it for the
    /// equipment actions panel.
    /// </summary>
    public class SlotsViewManager : IDisposable
    {
        private readonly EquipmentActionsPanelModel actionsPanelModel_;

        /// <summary>
        /// Whether the slots drag, and a drag root, are taken and not used: no view here drags.
        /// </summary>
        public SlotsViewManager(List<SlotModel> slots, Transform parent, UIScrollView scrollView, SelectionHandlerMode selectionMode, SlotViewType viewType, bool draggable = false, Transform dragRoot = null)
        {
            Shared.TryGet(out actionsPanelModel_);
            Slots = new List<SlotController>();
            foreach (var model in slots)
            {
                var slot = new SlotController(viewType, model, parent);
                slot.Clicked += HandleSlotClicked;
                Slots.Add(slot);
            }
        }

        public List<SlotController> Slots { get; private set; }

        private void HandleSlotClicked(SlotController slot)
        {
            if (actionsPanelModel_ != null)
            {
                actionsPanelModel_.SelectSlot(slot);
            }
        }

        public void Dispose()
        {
            foreach (var slot in Slots)
            {
                slot.Dispose();
            }
            Slots.Clear();
        }
    }
}
