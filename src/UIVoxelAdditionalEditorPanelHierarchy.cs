/*
 * Inspector references for a panel: a widget, window, add and delete buttons, and id and name
 * labels. It has no logic.
 */
using UnityEngine;

public class UIVoxelAdditionalEditorPanelHierarchy : MonoBehaviour
{
  public UIWidget widget;
  public UIButton windowButton;
  public UIButton addButton;
  public UIButton deleteButton;
  public UILabel idLabel;
  public UILabel nameLabel;
}
