using System;
using System.Collections.Generic;
using InventoryModule;
using InventoryViewModule;
using UnityEngine;

namespace NguiTools
{
    public static class FiltersListWidget
    {
        /// <summary>
        /// A filter bar under the parent for a list of slots, with a filter for each artikul kind the
        /// validator accepts; slots are searched by title.
        /// </summary>
        public static FiltersListWidget<SlotController> AddSlotFilterWidget(List<SlotController> slots, GameObject parent, Func<ArtikulKindsEntries, bool> validator)
        {
            var prefabsManager = Shared.Get<PrefabsManagerNGUI>((int) GameContext.Game);
            prefabsManager.Load(PrefabHolders.InventoryViewModule);
            var hierarchy = prefabsManager.InstantiateNGUIIn<FiltersListHierarchy>(PrefabNamesNGUI.UIListFilterWidgetVerical, parent);
            var widget = new FiltersListWidget<SlotController>(slots, hierarchy, true);
            widget.SetSearcher(new TitleFilter());
            foreach (var kind in InventoryContentMap.ArtikulKinds.Values)
            {
                if (validator(kind))
                {
                    widget.AddFilter(new EntryTypeFilter(kind.id) { Title = kind.title });
                }
            }
            return widget;
        }
    }
}
