/*
 * Prefab references read by VoxelEditorLevelStatsWindow: the table whose rows are cloned from
 * tableItemPrefab, the scroll view reset after each layout, the close button and the filter list.
 */
using UnityEngine;

public class UIVoxelEditorLevelStatsWindowHierarchy : MonoBehaviour
{
  public UIWidget widget;
  public UIGridExtended table;
  public UIScrollView scrollView;
  public UIVoxelEditorLevelStatsItemHierarchy tableItemPrefab;
  public UIButton closeButton;
  public NguiTools.FiltersListHierarchy filterWidget;
}
