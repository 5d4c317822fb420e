/*
 * A stats window with a table grid, scroll view, filter widget and progress bar, whose content
 * other code fills through WindowHierarchy, Filters, SetProgress and MarkToReposition. The
 * constructor loads two prefab holders, puts the window prefab in the container, then puts a
 * progress bar inside its progress widget and wraps the filter hierarchy in a FiltersWidget.
 * ShowWindow and HideWindow toggle through windowsManager only when the visibility differs.
 */
using NguiTools;
using SolleTo.Infrastructure;
using UnityEngine;
using WindowsModule;

namespace CraftyVoxelEngine.Editor
{
  public class VoxelEditorStatsWindow : GameWindow
  {
    private PrefabsManagerNGUI prefabsManager_;
    private UIProgressBar progressBar_;

    public VoxelEditorStatsWindow() : base(true, true)
    {
      GetSharedObject(out prefabsManager_);

      HudState = 3;
      Hierarchy.container.width = 1680;
      prefabsManager_.Load(PrefabHolders.CraftyVoxelEngineEditorUiPrefabsHolder);
      WindowHierarchy = prefabsManager_.InstantiateNGUIIn<UIVoxelEditorStatsWindowHierarchy>(PrefabNamesNGUI.UIVoxelEditorStatsWindow, Hierarchy.container.gameObject);
    
      prefabsManager_.Load(PrefabHolders.SplashScreenPrefabHolder);
      progressBar_ = prefabsManager_.InstantiateNGUIIn<UIProgressBar>(PrefabNamesNGUI.UIProgressBar, WindowHierarchy.pregressWidget.gameObject);

      // The NGUI relative anchors are 0 on left and bottom and 1 on right and top, all with zero
      // offsets, so the bar stretches to fill the progress widget.
      progressBar_.GetComponent<UIWidget>().SetAnchor(WindowHierarchy.pregressWidget.gameObject, 0, 0, 0, 0, 1, 0, 1, 0);

      progressBar_.gameObject.SetActive(true);
      

      Filters = new Filters.FiltersWidget(WindowHierarchy.filterWidget);

      WindowHierarchy.tableGrid.onReposition += OnTableRepositioned;
      ViewChanged += HandleViewChanged;

     
    }

    public UIVoxelEditorStatsWindowHierarchy WindowHierarchy { get; private set; }
    public Filters.FiltersWidget Filters { get; private set; }

    public override void Dispose()
    {
      WindowHierarchy.tableGrid.onReposition -= OnTableRepositioned;
      ViewChanged -= HandleViewChanged;
      base.Dispose();
    }

    public void MarkToReposition()
    {
      // The reposition flag is set from a callback given to UnityEvent.OnNextUpdate, not at once.
      UnityEvent.OnNextUpdate(() => 
      {
        WindowHierarchy.tableGrid.repositionNow = true;
      }, 1);
    }

    private void OnTableRepositioned()
    {
      WindowHierarchy.scrollView.RestrictWithinBounds(true);
      WindowHierarchy.scrollView.ResetPosition();
      // After clamping, the grid is put back at local x = -50, overriding where ResetPosition left
      // it.
      WindowHierarchy.tableGrid.transform.localPosition = new Vector3(-50, 0, 0);
    }

    private void HandleViewChanged(object sender, BoolEventArguments e)
    {
      if (Visible)
      {
      }
    }

    public void SetProgress(float progress)
    {
      progressBar_.Set(progress, true);
    }

    public void ToggleWindow()
    {
      windowsManager.ToggleWindow(this);
    }

    public void ShowWindow()
    {
      if (!Visible)
        windowsManager.ToggleWindow(this);
    }

    public void HideWindow()
    {
      if (Visible)
        windowsManager.ToggleWindow(this);
    }
  }
}
