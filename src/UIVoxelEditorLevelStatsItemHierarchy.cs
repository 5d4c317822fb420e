using CraftyVoxelEngine.Editor;
using UnityEngine;

/// <summary>
/// One row of the level stats window: a voxel's icon, title, durability, id and count in the map.
/// </summary>
public class UIVoxelEditorLevelStatsItemHierarchy : MonoBehaviour
{
  public UISprite iconSprite;
  public UILabel titleLabel;
  public UILabel healthLabel;
  public UILabel idLabel;
  public UILabel countLabel;

  public StatVoxelData Data { get; set; }
}
