using UnityEngine;

/// <summary>
/// Holds the prefab's widget references that OddGrid anchors, fills with elements, and wires to its
/// cancel event.
/// </summary>
public class OddGridHierarchy : MonoBehaviour
{
    public UIWidget widget;
    public UIWidget gridWidget;
    public UIGridExtended grid;
    public UIWidget oddWidget;
    public UIButton invisibleCancelButton;
}
