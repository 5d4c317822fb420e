// Stand-in for NGUI's UICamera: the static state of the touch being handled, which the game reads in its OnPress/OnDrag handlers.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>A mouse button or finger: where it is, how far it moved last, and the camera it pressed through.</summary>
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public Camera pressedCam;
    }

    /// <summary>The UI camera handling the current event (null when none: the host may set it).</summary>
    public static Camera currentCamera;

    /// <summary>Which touch the current event is from: -1 the left mouse button, 0 and up fingers.</summary>
    public static int currentTouchID = -1;

    /// <summary>The touch of the current event; whoever sends OnPress/OnDrag fills it first.</summary>
    public static MouseOrTouch currentTouch = new MouseOrTouch();
}
