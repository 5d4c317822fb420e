/*
 * References used by VoxelEditorStatsWindow: the grid and scroll view reset together, the filter
 * hierarchy wrapped in a FiltersWidget, and the widget the progress bar is stretched over.
 */
using Filters;
using UnityEngine;

public class UIVoxelEditorStatsWindowHierarchy : MonoBehaviour
{
  public UIWidget widget;
  public UIGridExtended tableGrid;
  public UIScrollView scrollView;
  public FiltersWidgetHierarchy filterWidget;
  public UIWidget pregressWidget;
}
