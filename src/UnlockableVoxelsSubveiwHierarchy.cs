using UnityEngine;

/// <summary>
/// The creative palette: the table of voxel slots in its scroll view and the container of the kind
/// filters.
/// </summary>
public class UnlockableVoxelsSubveiwHierarchy : MonoBehaviour
{
  public UIWidget container;
  public UIGridExtended VoxelsContentsTable;
  public UIScrollView VoxelsScrollview;
  public UIWidget FiltersContainer;
}
