/*
 * Groups a button with its label, an icon sprite and a separate highlight sprite, all set in the
 * inspector.
 */
using UnityEngine;

public class VoxelEditorButtonHierarchy : MonoBehaviour
{
  public UIButton button;
  public UILabel label;
  public UISprite icon;
  public UISprite hilight;
}
