/*
 * A row component with id and type labels, a load button, and a settable MapsEntries property that
 * ties the row to an entry.
 */
using MapsModule;
using UnityEngine;

public class UIVoxelEditorMapItemHierarchy : MonoBehaviour
{
  public UILabel labelId;
  public UILabel labelTypeId;
  public UILabel labelTypeName;

  public UIButton buttonLoad;

  public MapsEntries MapEntries { get; set; }
}
