/*
 * Inspector references for a HUD: three VoxelEditorButtonHierarchy buttons, a save informer widget
 * with a saving label, an anchor widget, info and zones-info containers, and a title label. It
 * holds data only and has no behavior.
 */
using SolleTo.Infrastructure;
using UnityEngine;

public class VoxelEditorHudHierarchy : MonoBehaviour
{
  public UIWidget widget;
  public VoxelEditorButtonHierarchy NoClipButton;
  public VoxelEditorButtonHierarchy FlyButton;
  public VoxelEditorButtonHierarchy SaveButton;
  public UIWidget saveInformer;
  public UIWidget rollerAncor;
  public UILabel SavingLabel;
  public UIWidget InfoContainer;
  public UIWidget zonesInfoContainer;
  public UILabel editorTitleLabel;
}
