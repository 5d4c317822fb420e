// Stand-in for NGUI's UIDragScrollView: names the scroll view its object would drag (stored only).
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    private UIScrollView scrollView_;

    /// <summary>Not serialized: prefab loading would otherwise give it a blank scroll view child.</summary>
    public UIScrollView scrollView
    {
        get { return scrollView_; }
        set { scrollView_ = value; }
    }
}
