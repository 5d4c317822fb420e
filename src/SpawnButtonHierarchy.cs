using UnityEngine;

/// <summary>
/// References to the spawn button's NGUI widgets, assigned in the Inspector.
/// </summary>
public class SpawnButtonHierarchy : MonoBehaviour
{
    public UIButton startButton;
    public UIWidget rollerContainer;
}
