// Stand-in for NGUI's UITable: stacks its active children top to bottom by the size of their widgets, on Start and after repositionNow.
using UnityEngine;

public class UITable : MonoBehaviour
{
    private bool reposition_;

    /// <summary>Setting it lays the children out in this component's next Update (and enables it).</summary>
    public bool repositionNow
    {
        get { return reposition_; }
        set
        {
            if (value)
            {
                reposition_ = true;
                enabled = true;
            }
        }
    }

    /// <summary>
    /// One column: each active child, in order, is moved so the bounds of its widgets have their left edge at x 0
    /// and their top edge where the previous child's bottom edge was (the first at y 0); each keeps its own z.
    /// </summary>
    public void Reposition()
    {
        reposition_ = false;
        float top = 0f;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(child, child);
            Vector3 scale = child.localScale;
            child.localPosition = new Vector3(-b.min.x * scale.x, top - b.max.y * scale.y, child.localPosition.z);
            top -= b.size.y * scale.y;
        }
    }

    private void Start()
    {
        Reposition();
    }

    private void Update()
    {
        if (reposition_)
        {
            Reposition();
        }
    }
}
