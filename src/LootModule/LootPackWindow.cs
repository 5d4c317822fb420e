/*
 * Shows one loot's items and passes on the player's takes. Show sets Loot and then rebuilds the
 * rows. Refresh destroys the previous rows and creates one label button per item. Both the
 * take-all button and each row call Take, which checks every item's backpack room before raising
 * Taken with the whole batch. Loot must be set by Show before Refresh or take-all can run.
 */
using System;
using System.Collections.Generic;
using HudSystem;
using InventoryModule;
using PopUpModule;
using UnityEngine;
using WindowsModule;
using Object = UnityEngine.Object;

namespace LootModule
{
    /// <summary>
    /// The items of one loot, each a button (LootItem0, LootItem1 ...) that takes it, and a button
    /// that takes them all; Taken says which were taken. An item with no backpack slot of its
    /// artikul and no empty one is not taken: the full inventory message shows.
    /// </summary>
    public class LootPackWindow : GameWindow
    {
        /// <summary>
        /// The slot-type list passed to the slot check; it has one entry.
        /// </summary>
        private static readonly char[] Backpack = { 'b' };

        private readonly LootPackWindowHierarchy hierarchy_;
        /// <summary>
        /// The row objects of the last Refresh; the next Refresh destroys them.
        /// </summary>
        private readonly List<GameObject> rows_ = new List<GameObject>();

        public event Action<LootModel, LootItemModel[]> Taken;

        public LootPackWindow()
        {
            // The holder is loaded first because the window prefab comes from it.
            prefabsManager.Load(PrefabHolders.InventoryViewModule);
            hierarchy_ = prefabsManager.InstantiateNGUIIn<LootPackWindowHierarchy>(PrefabNamesNgui.LootPackWindow, nguiManager.SafeArea.gameObject);
            SetContent(hierarchy_.transform);
            hierarchy_.title.text = Localisations.Get(LangMap.uiLootPackWindowTitle);
            hierarchy_.takeAllButton.gameObject.AddMissingComponent<UILabel>().text = Localisations.Get(LangMap.uiLootPackWindowTakeAll);
            // The lambda reads Loot at click time, so it takes the items of whichever loot is
            // shown. ToArray freezes the batch against later list changes.
            ButtonSet.Up(hierarchy_.takeAllButton, () => Take(Loot.items.ToArray()), ButtonSetGroup.InWindow);
        }

        public LootModel Loot { get; private set; }

        public void Show(LootModel loot)
        {
            // Set before Refresh, which reads it.
            Loot = loot;
            Refresh();
            Open();
        }

        /// <summary>
        /// One row an item of the loot: the artikul's title and count.
        /// </summary>
        public void Refresh()
        {
            foreach (GameObject row in rows_)
            {
                Object.Destroy(row);
            }
            rows_.Clear();
            for (int i = 0; i < Loot.items.Count; i++)
            {
                LootItemModel item = Loot.items[i];
                ArtikulsEntries artikul;
                // The result is ignored, so an unknown artikul leaves null and the label falls
                // back to the id: artikulId 17 with count 3 reads "17 x3".
                InventoryContentMap.Artikuls.TryGetValue(item.artikulId, out artikul);
                var row = new GameObject("LootItem" + i);
                // The row takes the grid's layer so that the UI camera renders it.
                row.layer = hierarchy_.grid.gameObject.layer;
                row.transform.SetParent(hierarchy_.grid.transform, false);
                row.AddComponent<UILabel>().text = (artikul != null ? artikul.Title : item.artikulId.ToString()) + " x" + item.count;
                // item is declared inside the loop, so each row's button captures and takes its
                // own item.
                ButtonSet.Up(row.AddComponent<UIButton>(), () => Take(new[] { item }), ButtonSetGroup.InWindow);
                rows_.Add(row);
            }
            hierarchy_.grid.Reposition();
        }

        public void Close()
        {
            // Toggles only while visible, since toggling a hidden window would open it.
            if (Visible)
            {
                windowsManager.ToggleWindow(this);
            }
        }

        private void Take(LootItemModel[] items)
        {
            foreach (LootItemModel item in items)
            {
                ArtikulsEntries artikul;
                // Each item is checked on its own count. An item with an unknown artikul skips the
                // check. One item needing more slots stops the whole batch, so nothing is taken,
                // not even the items that fit.
                if (InventoryContentMap.Artikuls.TryGetValue(item.artikulId, out artikul)
                    && Shared.Get<InventoryRequirementUtils>().GetAmountOfSlotsNeededForItem(artikul, item.count, Backpack) > 0)
                {
                    Shared.Get<PopUpManager>().AddWarningMessage(Localisations.Get(LangMap.uiLootPackWindowFullInventory));
                    return;
                }
            }
            // Take-all on an empty loot raises nothing.
            if (items.Length > 0)
            {
                Taken.SafeInvoke(Loot, items);
            }
        }
    }
}
