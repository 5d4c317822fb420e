// Stand-in for NGUI's UIEventListener: turns the OnPress message of its object into the onPress delegate.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void BoolDelegate(GameObject go, bool state);

    public BoolDelegate onPress;

    /// <summary>The listener on the object, added when missing.</summary>
    public static UIEventListener Get(GameObject go)
    {
        return go.AddMissingComponent<UIEventListener>();
    }

    private void OnPress(bool isPressed)
    {
        onPress?.Invoke(gameObject, isPressed);
    }
}
