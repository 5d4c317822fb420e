using System;
using System.Collections.Generic;
using System.Linq;
using InventoryModule;
using PlayerModule.MyPlayer;
using UnityEngine;

namespace InventoryViewModule
{
    /// <summary>
    /// The belt strip a window shows at its bottom: a widget built into a holder, its top edge
    /// topAnchor above the holder's bottom, with its own panel unless RemovePanel was called
    /// before Build. Shown, it holds a slot of slotViewType for each belt slot ('p') of the slot
    /// sync, in slot order; a click on one puts its artikul in the player's hand (the bare hand for
    /// an empty slot).
    /// </summary>
    public class BeltHud : IDisposable
    {
        private const char BeltSlotType = 'p';

        public int topAnchor;
        public SlotViewType slotViewType;

        private bool ownPanel_ = true;
        private GameObject root_;
        private readonly List<SlotController> slots_ = new List<SlotController>();

        /// <summary>
        /// Draws the belt in the holder's panel instead of a panel of its own.
        /// </summary>
        public void RemovePanel()
        {
            ownPanel_ = false;
        }

        public void Build(GameObject holder)
        {
            root_ = new GameObject("BeltHud");
            root_.transform.SetParent(holder.transform, false);
            if (ownPanel_)
            {
                root_.AddComponent<UIPanel>();
            }
            root_.AddComponent<UIWidget>().SetAnchor(holder, 0f, 0, 0f, 0, 1f, 0, 0f, topAnchor);
        }

        public void SwitchVisible(bool visible)
        {
            if (root_ != null)
            {
                root_.SetActive(visible);
                if (visible)
                {
                    ShowSlots();
                }
            }
        }

        public void Dispose()
        {
            ClearSlots();
            if (root_ != null)
            {
                UnityEngine.Object.Destroy(root_);
            }
        }

        private void ShowSlots()
        {
            ClearSlots();
            InventorySlotsSyncModel inventory;
            SyncModelsManager.Get(out inventory);
            foreach (var slot in inventory.Slots.Values.Where(slot => slot.slotType == BeltSlotType).OrderBy(slot => slot.slotNum))
            {
                var controller = new SlotController(slotViewType, new SlotModel { ArtikulId = slot.artikulId, slotType = slot.slotType }, root_.transform);
                controller.Clicked += HandleSlotClicked;
                slots_.Add(controller);
            }
        }

        private void ClearSlots()
        {
            foreach (var slot in slots_)
            {
                slot.Dispose();
            }
            slots_.Clear();
        }

        private static void HandleSlotClicked(SlotController slot)
        {
            Shared.Get<MyPlayerModel>().model.SelectedArtikul = slot.Model.IsEmpty ? InventoryContentMap.CraftSettings.handArtikul.Id : slot.Model.ArtikulId;
        }
    }
}
