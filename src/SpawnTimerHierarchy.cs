using UnityEngine;

/// <summary>
/// References to the spawn timer's NGUI title and count labels and their widget.
/// </summary>
public class SpawnTimerHierarchy : MonoBehaviour
{
    public UILabel titleLabel;
    public UILabel countLabel;
    public UIWidget widget;
}
