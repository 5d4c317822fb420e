/*
 * Holds one container widget and an array of further widgets, all set in the inspector. It has no
 * logic.
 */
using UnityEngine;

public class VoxelEditorButtonContainerHierarchy : MonoBehaviour
{
  public UIWidget container;
  public UIWidget[] containers;
}
