using UnityEngine;

/// <summary>
/// Reference holder for the move joystick widgets. It has no logic of its own.
/// </summary>
public class MoveJoystickHierarchy : MonoBehaviour 
{
    //foundation external radius
    //widget touch area 
    public UIWidget widget;
    public UIWidget foundation;
    public UIWidget stick;
}
