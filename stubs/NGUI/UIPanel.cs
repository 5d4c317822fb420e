// Stand-in for NGUI's UIPanel: a group of widgets with its own alpha and depth; it covers the screen of its camera; draws nothing.
using UnityEngine;

public class UIPanel : UIRect
{
    /// <summary>Stored only (NGUI adds a kinematic rigidbody to panels when set).</summary>
    public static bool addRigidbody = true;

    [SerializeField] protected float mAlpha = 1f;
    [SerializeField] protected int mDepth;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    /// <summary>The corners of its camera's view (the panel does not clip), or its position when no camera is found.</summary>
    public override Vector3[] worldCorners
    {
        get
        {
            Camera cam = anchorCamera;
            if (cam != null)
            {
                return NGUITools.GetWorldCorners(cam);
            }
            Vector3 p = transform.position;
            return new[] { p, p, p, p };
        }
    }
}
