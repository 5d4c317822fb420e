// Stand-in for NGUI's UIScrollView: nothing is clipped or dragged, so resetting and restricting its content change nothing.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition()
    {
    }

    /// <summary>Returns false: the content is never moved back.</summary>
    public bool RestrictWithinBounds(bool instant)
    {
        return false;
    }

    /// <summary>Returns false: the content is never moved back.</summary>
    public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        return false;
    }
}
