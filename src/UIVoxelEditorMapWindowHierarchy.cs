/*
 * Inspector references for a window: a table and scroll view with a row prefab, close and switch
 * buttons, a progress bar, and separate container objects for the maps list and for loading. It
 * has no logic.
 */
using UnityEngine;

public class UIVoxelEditorMapWindowHierarchy : MonoBehaviour
{
  public UIWidget widget;
  public UIGridExtended table;
  public UIScrollView scrollView;
  public UIVoxelEditorMapItemHierarchy tableItemPrefab;
  public UIButton closeButton;
  public UIButton switchButton;
  public UIProgressBar progressBar;
  public GameObject mapsListContainer;
  public GameObject loadingContainer;
}
