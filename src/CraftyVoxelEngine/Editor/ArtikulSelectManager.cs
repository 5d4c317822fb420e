/*
 * Builds a selectable, filterable list of artikul entries in a stats window. ArtikulSelectUtils
 * gathers the entries that can drop: from all voxels, and from the map objects and mobs of the
 * current editor map, with one entry per id. ArtikulSelectManager makes one colored row per entry
 * when it is initialised, and a click on a row toggles its selection and raises
 * ArtikulsSelectionChanged on a later update. ArtikulSelectFilter adds the All, Selected and Not
 * selected filters and a text search, which ApplyFilters uses to show or hide rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolleTo.Infrastructure;
using Filters;
using NguiTools;
using UnityEngine;

namespace CraftyVoxelEngine.Editor
{
    /// <summary>
    /// Joins one artikul entry to its UI row and keeps the row's check sprite matching the
    /// selection flag.
    /// </summary>
    public class ArtikulSelect
    {
        public InventoryModule.ArtikulsEntries entry;
        public UIArtikulSelectionTableItemHierarchy hierarchy;
        public Color color;

        public ArtikulSelect(InventoryModule.ArtikulsEntries artikul, UIArtikulSelectionTableItemHierarchy uiItem)
        {
            entry = artikul;
            hierarchy = uiItem;
            hierarchy.nameLabel.text = entry.title;
            hierarchy.idLabel.text = entry.id.ToString();
            // The flag is set through the property, so each new row starts with its check sprite
            // hidden.
            selected = false;
        }

        private bool selected_;
        public bool selected
        {
            get { return selected_; }
            set
            {
                selected_ = value;
                hierarchy.toggleSprite.gameObject.SetActive(selected);
            }
        }
    }

    public class ArtikulSelectManager : SharedObject
    {
        /// <summary>
        /// A seven-colour palette that Generate cycles through; the eighth artikul (counter 7)
        /// takes index 0 again.
        /// </summary>
        public static readonly Color[] artikulColors = new Color[]
        {
            ColorUtils.HexToColor("AA1100"),
            ColorUtils.HexToColor("FF4400"), 
            ColorUtils.HexToColor("FFBB11"), 
            ColorUtils.HexToColor("55AA00"), 
            ColorUtils.HexToColor("001155"), 
            ColorUtils.HexToColor("310062"), 
            ColorUtils.HexToColor("4B0082")
        };
        PrefabsManagerNGUI prefabsManager_;
        VoxelEditorStatsWindow statsWindow_;
        /// <summary>
        /// Holds ArtikulSelect objects as object, because the filter callbacks take object; each
        /// use casts them back.
        /// </summary>
        List<object> artikuls_;
        public event Action ArtikulsSelectionChanged;

        public static void Init(int layer)
        {
            Shared.Add<ArtikulSelectManager>(layer);
        }

        #region
        /// <summary>
        /// Prefabs are loaded and the window is created hidden before Generate fills it. Filters
        /// are attached first so the search event is hooked before any rows exist.
        /// </summary>
        public override void Init()
        {
            GetSharedObject(out prefabsManager_);
            prefabsManager_.Load(PrefabHolders.CraftyVoxelEngineEditorUiPrefabsHolder);
            artikuls_ = new List<object>();

            statsWindow_ = new VoxelEditorStatsWindow();
            statsWindow_.HideWindow();

            ArtikulSelectFilter.Apply(statsWindow_.Filters);
            statsWindow_.Filters.SerchUpdated += OnSearchUpdated;
            
            Generate();
        }


        public override void Dispose()
        {
            statsWindow_.Filters.SerchUpdated -= OnSearchUpdated;
            statsWindow_.Dispose();
        }
        #endregion

        public bool IsVisible()
        {
            return statsWindow_.Visible;
        }

        public void ToggleWindow()
        {
            statsWindow_.ToggleWindow();
        }

        private void OnSearchUpdated()
        {
            ApplyFilters();
        }



        public void ApplyFilters()
        {
            foreach (var i in artikuls_)
            {
                var item = (ArtikulSelect)i;
                // Each row is shown or hidden by the filters' verdict. The grid is then marked for
                // reposition, so visible rows close up the gaps.
                SetVisible(item, statsWindow_.Filters.ApplyFilters(item));
            }
            statsWindow_.MarkToReposition();
        }

        public List<ArtikulSelect> GetSelectedArtikuls()
        {
            // Returns a new list in creation order, holding only rows whose flag is set.
            return (from object a in artikuls_ where ((ArtikulSelect)a).selected select (ArtikulSelect)a).ToList();
        }

        #region


        private void SetVisible(ArtikulSelect item, bool visible)
        {
            item.hierarchy.gameObject.SetActive(visible);
        }

        /// <summary>
        /// Rows are built once, at Init, from whatever FindUsebleArtikuls returns for the map
        /// loaded at that time.
        /// </summary>
        private void Generate()
        {
            statsWindow_.SetProgress(0);
            
          
            List<InventoryModule.ArtikulsEntries> artikuls = ArtikulSelectUtils.FindUsebleArtikuls();

            int counter = 0;
            foreach (InventoryModule.ArtikulsEntries artikul in artikuls)
            {
                // counter only picks the palette colour; it grows by one per artikul.
                AddItem(artikul, artikulColors[(counter++) % artikulColors.Length]);
            }

            statsWindow_.SetProgress(1);
        }

        private void AddItem(InventoryModule.ArtikulsEntries artikul, Color color)
        {
            var item = prefabsManager_.InstantiateNGUIIn<UIArtikulSelectionTableItemHierarchy>(PrefabNamesNGUI.ArtikulSelectionTableItem, statsWindow_.WindowHierarchy.tableGrid.gameObject);
            var itemSelect = new ArtikulSelect(artikul, item);
            item.name = artikul.title;
            artikuls_.Add(itemSelect);
            itemSelect.color = color;
            item.nameLabel.color = color;
            item.idLabel.color = color;
            // The lambda captures its own itemSelect, so each row's click toggles that row.
            EventDelegate.Add(item.toggleButton.onClick, () => ToggleItem(itemSelect));
        }

        private void ToggleItem(ArtikulSelect item)
        {
            item.selected = !item.selected;
            // The change event is scheduled with OnNextUpdate instead of being raised inside the
            // click handler.
            UnityEvent.OnNextUpdate(() => ArtikulsSelectionChanged.SafeInvoke(), 1);
        }

        #endregion
    }

    public class ArtikulSelectFilter
    {
        public static void Apply(FiltersWidget filters)
        {
            // The All filter accepts everything and is the one selected at start, so every row is
            // visible at first.
            FiltersWidgetItemHierarchy allFilter = filters.AddFilter(o => true, 0, "All");
            filters.AddFilter(o => FilterSelected(o), 1, "Selected");
            filters.AddFilter(o => FilterUnselected(o), 2, "Not selected");
            filters.SetTextFilter((o, str) => FilterByString(o, str));
            filters.SelectFilter(allFilter);
        }

        public static bool FilterSelected(object o)
        {
            var item = (ArtikulSelect)o;
            return item.selected;
        }

        public static bool FilterUnselected(object o)
        {
            var item = (ArtikulSelect)o;
            return !item.selected;
        }

        /// <summary>
        /// Empty or null search text matches every row; otherwise it is a case-sensitive substring
        /// match on the name or id label text.
        /// </summary>
        public static bool FilterByString(object o, string searchString)
        {
            var item = (ArtikulSelect)o;
            return string.IsNullOrEmpty(searchString) || item.hierarchy.nameLabel.text.Contains(searchString) ||
                   item.hierarchy.idLabel.text.Contains(searchString);
        }
    }

    public class ArtikulSelectUtils
    {
        /// <summary>
        /// Static, and emptied by each call before the current map's artikuls are gathered.
        /// </summary>
        private static Dictionary<int, InventoryModule.ArtikulsEntries> droppableArtikuls_;
        /// <summary>
        /// Gathers artikuls in a fixed order: voxels, then map objects, then mobs. For an id
        /// already present, the first entry added is kept. Needs a shared VoxelEditorModel for the
        /// map id.
        /// </summary>
        public static List<InventoryModule.ArtikulsEntries> FindUsebleArtikuls()
        {
            if (droppableArtikuls_ == null)
            {
                droppableArtikuls_ = new Dictionary<int, InventoryModule.ArtikulsEntries>();
            }
            droppableArtikuls_.Clear();

            VoxelEditorModel model = Shared.Get<VoxelEditorModel>();
            LoadArtikulsFromVoxels();
            LoadArtikulsFromShapes(model.MapId);
            LoadArtikulsFromMobs(model.MapId);

            return droppableArtikuls_.Select(d=>d.Value).ToList();
        }
        
        private static void AddArtikul(int id)
        {
            InventoryModule.ArtikulsEntries artikulsEntries;
            // Ids with no entry in the inventory content map are skipped.
            if (InventoryModule.InventoryContentMap.Artikuls.TryGetValue(id, out artikulsEntries))
            {
                if (!droppableArtikuls_.ContainsKey(id))
                {
                    droppableArtikuls_.Add(id, artikulsEntries);
                }
            }
        }

        private static void AddArtikul(InventoryModule.ArtikulsEntries artikul)
        {
            if (!droppableArtikuls_.ContainsKey(artikul.id))
            {
                droppableArtikuls_.Add(artikul.id, artikul);
            }
        }
        
        private static void LoadArtikulsFromMobs(int mapId)
        {
            // Only mobs placed on this map are considered, and mob ids missing from the mobs table
            // are skipped.
            foreach (MobsModule.Content.MapMobsEntries e in MobsModule.Content.MobsContentMap.MapMobs.Values)
            {
                if (e.map_id == mapId)
                {
                    MobsModule.Content.MobsEntries mobsEntries;
                    if (MobsModule.Content.MobsContentMap.Mobs.TryGetValue(e.mob_id, out mobsEntries))
                    {
                        LoadArtikulsFromBonuses(mobsEntries.bonus_id);
                    }
                }
            }
        }
        
        private static void LoadArtikulsFromShapes(int mapId)
        {
            // With no map objects table loaded, this source adds nothing.
            if (MapsModule.MapsModuleContentMap.MapObjects != null)
            {
                foreach (MapsModule.MapObjectsEntries m in MapsModule.MapsModuleContentMap.MapObjects.Values)
                {
                    if (m.map_id == mapId)
                    {
                        LoadArtikulsFromBonuses(m.drop_bonus_id);
                    }
                }
            }
        }

        private static void LoadArtikulsFromVoxels()
        {
            
            // Voxels are not filtered by map: every voxel's direct drop and drop bonus are
            // included.
            foreach (CraftyVoxelEngine.Content.VoxelsEntries voxelEntry in CraftyVoxelEngine.Content.VoxelContentMap.Voxels.Values)
            {
                AddArtikul(voxelEntry.drop_artikul_id);
                LoadArtikulsFromBonuses(voxelEntry.drop_bonus_id);
            }
        }

        private static void LoadArtikulsFromBonuses(int bonusId)
        {
            // Every artikul the bonus can yield is added, each subject to the de-duplication by
            // id.
            List<InventoryModule.BonusArtikul> bonuses = BonusRouletteModule.BonusRoulette.ExtractArtikuls(bonusId);
            foreach (InventoryModule.BonusArtikul bonus in bonuses)
            {
                AddArtikul(bonus.entry);
            }
        }
    }
}
