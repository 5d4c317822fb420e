/*
 * References for a load and save view: an info label, load and save widgets, a name input with
 * save and close buttons, and a scroll view and UITable next to a GameObject held as the load item
 * prefab.
 */
using UnityEngine;
using SolleTo.Infrastructure;

public class VoxelLoadSaveHierarchy : MonoBehaviour
{
  public UILabel InfoLabel;
  public UIWidget LoadWidget;
  public UIWidget SaveWidget;
  public UIInput SaveName;
  public UIButton SaveButton;
  public UIButton CloseButton;
  public UIScrollView LoadScrollView;
  public UITable LoadTable;
  public GameObject LoadItemPrefab;
}
