/*
 * Inspector references for an info panel: separate X, Y and Z labels for the player position and
 * for the cursor position, a voxel info object with a sprite and id, name, health and can-click
 * labels, and four buttons. It has no logic, so other code fills the labels and handles the
 * buttons.
 */
using UnityEngine;

public class VoxelEditorInfoPanelHierarchy : MonoBehaviour
{
  public UIWidget widget;
  public UILabel playerXPositionLabel;
  public UILabel playerYPositionLabel;
  public UILabel playerZPositionLabel;

  public UILabel cursorXPositionLabel;
  public UILabel cursorYPositionLabel;
  public UILabel cursorZPositionLabel;

  public GameObject voxelInfoPanel;
  public UISprite voxelSprite;
  public UILabel voxelId;
  public UILabel voxelName;
  public UILabel voxelHealth;
  public UILabel voxelCanClick;

  public UIButton extraEditorModeButton;
  public UIButton changeExtraEditorButton;

  public UIButton statsButton;
  public UIButton artikulsButton;
}
