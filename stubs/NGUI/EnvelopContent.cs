// Stand-in for NGUI's EnvelopContent: on Execute, sizes the widget on its object to enclose the widgets of its children.
using UnityEngine;

public class EnvelopContent : MonoBehaviour
{
    /// <summary>
    /// The widget on this object takes the bounds of the active widgets under its children (in its own space),
    /// keeping its pivot where it was; nothing happens without a widget or content.
    /// </summary>
    public void Execute()
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget == null)
        {
            return;
        }
        bool any = false;
        var bounds = new Bounds(Vector3.zero, Vector3.zero);
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeSelf || child.GetComponentInChildren<UIWidget>() == null)
            {
                continue;
            }
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, child);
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
        if (!any)
        {
            return;
        }
        widget.width = Mathf.RoundToInt(bounds.size.x);
        widget.height = Mathf.RoundToInt(bounds.size.y);
    }
}
