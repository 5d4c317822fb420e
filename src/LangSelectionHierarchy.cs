/*
 * Groups a grid and a label as public references on one scene object.
 */
using UnityEngine;

public class LangSelectionHierarchy : MonoBehaviour
{
  public UIGrid Grid;
  public UILabel label;
}
