/*
 * When the window is shown, it counts every nonzero voxel id in every chunk of the world and lists
 * one row per id, with title, durability, id, icon and count. The constructor gets shared
 * services, builds the prefab and sets up filters. Each time the window becomes visible,
 * HandleViewChanged zeroes the counts, rescans the chunks, creates or refreshes rows and asks the
 * table to lay out again. voxels_ and items_ live as long as the window, so rows stay bound to the
 * same data objects across openings. filter_ is handed items_ and switches rows on or off through
 * FilteredListChanged.
 */
using SolleTo.Infrastructure;
using CraftyVoxelEngine.Content;
using InventoryModule;
using NguiTools;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using WindowsModule;

namespace CraftyVoxelEngine.Editor
{
  public class VoxelEditorLevelStatsWindow : GameWindow
  {
    private UIVoxelEditorLevelStatsWindowHierarchy windowHierarhy_;
    private PrefabsManagerNGUI prefabsManager_;
    private NguiManager nguiManager_;
    private VoxelEngine voxelEngine_;

    public FiltersListWidget<UIVoxelEditorLevelStatsItemHierarchy> filter_;

    /// <summary>
    /// Rows created so far, at most one per voxel id. This same list instance is passed to filter_
    /// in InitFilters.
    /// </summary>
    private List<UIVoxelEditorLevelStatsItemHierarchy> items_ = new List<UIVoxelEditorLevelStatsItemHierarchy>();

    /// <summary>
    /// Keyed by voxel id. Entries are never removed, only reset to zero, so an id missing from the
    /// latest scan keeps its row and shows a count of 0.
    /// </summary>
    private Dictionary<int, StatVoxelData> voxels_ = new Dictionary<int, StatVoxelData>();

    public VoxelEditorLevelStatsWindow() : base(true, true)
    {
      GetSharedObject(out prefabsManager_);
      GetSharedObject(out nguiManager_);
      GetSharedObject(out voxelEngine_);

      HudState = 3;
      Hierarchy.container.width = 1680;

      // Build must run first, because InitFilters reads windowHierarhy_.filterWidget, which Build
      // creates.
      Build();
      InitFilters();
    }

    private void Build()
    {
      prefabsManager_.Load(PrefabHolders.CraftyVoxelEngineEditorUiPrefabsHolder);
      windowHierarhy_ = prefabsManager_.InstantiateNGUIIn<UIVoxelEditorLevelStatsWindowHierarchy>(PrefabNamesNGUI.UIVoxelEditorLevelStatsWindow, Hierarchy.container.gameObject);
      Hierarchy.closeButton = windowHierarhy_.closeButton;
      ButtonSet.Up(windowHierarhy_.closeButton, ToggleWindow, HudSystem.ButtonSetGroup.InWindow);
      ViewChanged += HandleViewChanged;
      windowHierarhy_.table.onReposition += OnTableRepositioned;
    }


    /// <summary>
    /// Counts are zeroed instead of clearing the dictionary, so rows that already point at these
    /// StatVoxelData objects see the new counts.
    /// </summary>
    private void CleanVoxelsList()
    {
      foreach(var vdata in voxels_.Values)
      {
        vdata.Count = 0;
      }
    }

    private UIVoxelEditorLevelStatsItemHierarchy GetOrCreateItem(StatVoxelData statVoxelData)
    {
      // Linear search by id. An existing row keeps its labels, and only its count label is
      // refreshed by AddItem.
      var item = items_.Where(float_item => statVoxelData.Id == float_item.Data.Id).FirstOrDefault();
      if (item != null) return item;
      // Ids with no voxel content entry get no row. They are tried again on every refresh.
      if (statVoxelData.Voxel == null) return null;

      var floatMenuItem = GameObject.Instantiate(windowHierarhy_.tableItemPrefab);
      floatMenuItem.transform.SetParent(windowHierarhy_.table.transform);
      floatMenuItem.transform.localScale = Vector3.one;

      floatMenuItem.Data = statVoxelData;
      floatMenuItem.titleLabel.text = floatMenuItem.Data.Voxel.title;
      floatMenuItem.healthLabel.text = floatMenuItem.Data.Voxel.durability + "";
      floatMenuItem.idLabel.text = floatMenuItem.Data.Voxel.id + "";
      floatMenuItem.gameObject.SetActive(true);
      floatMenuItem.gameObject.name = floatMenuItem.Data.Voxel.title;
      nguiManager_.SetIconSprite(floatMenuItem.iconSprite, floatMenuItem.Data.Artikul.id + "",
        InventoryUtils.GetArticulIconPath(floatMenuItem.Data.Artikul.id), false);

      items_.Add(floatMenuItem);
      return floatMenuItem;
    }

    private void AddItem(StatVoxelData data)
    {
      var item = GetOrCreateItem(data);
      if (item == null) return;
      // Runs for every id on every refresh, including ids whose count was reset to 0.
      item.countLabel.text = item.Data.Count.ToString();
    }

    private void UpdateTable()
    {
      foreach(var stats in voxels_.Values)
        AddItem(stats);

      Log.Temp(string.Format("TEST: We have {0} voxels", items_.Count));
    }

    private void UpdateVoxelsList()
    {
      // One key is reused and its fields are overwritten in the loops. For example, a world of
      // 2×1×3 chunks gives six HandleChunk calls.
      VoxelKey chunkKey = default(VoxelKey);
      for (var x = 0; x < voxelEngine_.manager.sizeOfWorldInChunks.x; ++x)
      {
        chunkKey.x = x;
        for (var y = 0; y < voxelEngine_.manager.sizeOfWorldInChunks.y; ++y)
        {
          chunkKey.y = y;
          for (var z = 0; z < voxelEngine_.manager.sizeOfWorldInChunks.z; ++z)
          {
            chunkKey.z = z;
            HandleChunk(chunkKey);
          }
        }
      }
    }

    private void HandleChunk(VoxelKey chunkKey)
    {
      var voxels = voxelEngine_.manager.GetChunkData(chunkKey);
      // Chunks with no data are skipped.
      if (voxels == null) return;
      foreach(ushort voxel in voxels)
      {
        // Id 0 is never counted. For example, chunk data [0,5,5,7] gives voxels_[5].Count 2 and
        // voxels_[7].Count 1.
        if(voxel == 0)
          continue;

        if(voxels_.ContainsKey(voxel))
        {
          voxels_[voxel].Count += 1;
        }
        else
        {
          var sdata = new StatVoxelData()
          {
            Count = 1,
            Id = voxel,
          };

          ArtikulsEntries artikul = null;
          VoxelsEntries voxelEntry = null;
          // The artikul search runs only for ids found in VoxelContentMap, and stops at the first
          // artikul whose voxel_id equals the id.
          if(VoxelContentMap.Voxels.TryGetValue(voxel, out voxelEntry))
          {
            foreach(var artikulEntry in InventoryContentMap.Artikuls)
            {
              artikul = artikulEntry.Value;
              if (artikul.voxel_id == voxel)
                break;
            }
          }

          sdata.Voxel = voxelEntry;
          sdata.Artikul = artikul;

          voxels_.Add(sdata.Id, sdata);
        }
      }
    }

    private void HandleViewChanged(object sender, BoolEventArguments e)
    {
      if(Visible)
      {
        // The order matters: reset counts, rescan, refresh the rows, then reposition, so the
        // layout sees rows made in this pass.
        CleanVoxelsList();
        UpdateVoxelsList();
        UpdateTable();
        UpdateTablePosition();
      }
      else
      {
        // On hide, search mode is left, so the window reopens in filter mode.
        filter_.TurnOffSearchMode();
      }
    }

    public void ToggleWindow()
    {
      windowsManager.ToggleWindow(this);
    }

    public override void Dispose()
    {
      ViewChanged -= HandleViewChanged;
      base.Dispose();
    }

    private void InitFilters()
    {
      filter_ = new FiltersListWidget<UIVoxelEditorLevelStatsItemHierarchy>(items_, windowHierarhy_.filterWidget, true);
      filter_.FilteredListChanged += FilteredListChanged;
      // The first filter is registered as both filter and searcher, the second only as a filter;
      // afterwards SelectAllFilter selects the all option.
      filter_.AddAsFilterAndSearcher(new VoxelEditorHealthFilter("Soft", 1, Int32.MaxValue));
      filter_.AddFilter(new VoxelEditorHealthFilter("Hard", -1, 0));

      // Rows deactivated by FilteredListChanged then take no space in the table.
      windowHierarhy_.table.hideInactive = true;
      filter_.SelectAllFilter();
    }

    private void UpdateTablePosition()
    {
      windowHierarhy_.table.repositionNow = true;
    }

    private void OnTableRepositioned()
    {
      // Once the table has laid out, the scroll view is clamped to its content and scrolled back
      // to the start.
      windowHierarhy_.scrollView.RestrictWithinBounds(true);
      windowHierarhy_.scrollView.ResetPosition();
    }

    private void FilteredListChanged(List<UIVoxelEditorLevelStatsItemHierarchy> filtersList)
    {
      // Each row's active state follows membership in the filtered list, checked with a linear
      // Contains. An empty list shows the no-items label.
      int count = filtersList.Count;

      foreach (var sourceItem in items_)
      {
        var available = filtersList.Contains(sourceItem);
        sourceItem.gameObject.SetActive(available);
      }

      filter_.SetVisibleNoItemsLable(windowHierarhy_.scrollView.transform, count == 0);
      UpdateTablePosition();
    }
  }
}
