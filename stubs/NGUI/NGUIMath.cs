// Stand-in for NGUI's NGUIMath: widget bounds and the spring interpolation the game calls.
using UnityEngine;

public static class NGUIMath
{
    /// <summary>The bounds of the active widgets under content (content included), in relativeTo's space; empty at its origin when there are none.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        bool any = false;
        var bounds = new Bounds(Vector3.zero, Vector3.zero);
        if (content != null)
        {
            foreach (UIWidget widget in content.GetComponentsInChildren<UIWidget>())
            {
                if (!widget.enabled)
                {
                    continue;
                }
                Bounds b = widget.CalculateBounds(relativeTo);
                if (any)
                {
                    bounds.Encapsulate(b);
                }
                else
                {
                    bounds = b;
                    any = true;
                }
            }
        }
        return bounds;
    }

    /// <summary>Moves from towards to as a spring would over deltaTime: the higher the strength, the closer it gets.</summary>
    public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
    {
        float t = 1f - Mathf.Exp(-strength * Mathf.Min(deltaTime, 1f));
        return from + (to - from) * t;
    }
}
