// Stand-in for NGUI's UIWidget: a rectangle of the UI with colour, depth, size and pivot; its corners come from its transform and size; draws nothing.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;

    /// <summary>When set, a size change also resizes the BoxCollider on the same object.</summary>
    public bool autoResizeBoxCollider;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public int width
    {
        get { return mWidth; }
        set
        {
            mWidth = value;
            if (autoResizeBoxCollider)
            {
                ResizeCollider();
            }
        }
    }

    public int height
    {
        get { return mHeight; }
        set
        {
            mHeight = value;
            if (autoResizeBoxCollider)
            {
                ResizeCollider();
            }
        }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    /// <summary>Where the pivot sits in the rect: (0,0) bottom-left to (1,1) top-right.</summary>
    public Vector2 pivotOffset
    {
        get
        {
            float x = mPivot == Pivot.TopLeft || mPivot == Pivot.Left || mPivot == Pivot.BottomLeft ? 0f
                : mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight ? 1f : 0.5f;
            float y = mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight ? 0f
                : mPivot == Pivot.TopLeft || mPivot == Pivot.Top || mPivot == Pivot.TopRight ? 1f : 0.5f;
            return new Vector2(x, y);
        }
    }

    public Vector2 localSize => new Vector2(mWidth, mHeight);

    /// <summary>Enabled, active, and drawn with an alpha above zero (its own times its parents').</summary>
    public bool isVisible => enabled && gameObject.activeInHierarchy && FinalAlpha > 0.001f;

    /// <summary>The rect's corners in local space: bottom-left, top-left, top-right, bottom-right.</summary>
    internal Vector3[] LocalCorners
    {
        get
        {
            Vector2 offset = pivotOffset;
            float x0 = -offset.x * mWidth;
            float y0 = -offset.y * mHeight;
            float x1 = x0 + mWidth;
            float y1 = y0 + mHeight;
            return new[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    public override Vector3[] worldCorners
    {
        get
        {
            Vector3[] corners = LocalCorners;
            for (int i = 0; i < 4; i++)
            {
                corners[i] = transform.TransformPoint(corners[i]);
            }
            return corners;
        }
    }

    public Vector3 worldCenter
    {
        get
        {
            Vector3[] corners = worldCorners;
            return (corners[0] + corners[2]) * 0.5f;
        }
    }

    /// <summary>The rect's bounds in the space of relativeParent (world space when null).</summary>
    public Bounds CalculateBounds(Transform relativeParent)
    {
        Vector3[] corners = worldCorners;
        Vector3 first = relativeParent != null ? relativeParent.InverseTransformPoint(corners[0]) : corners[0];
        var bounds = new Bounds(first, Vector3.zero);
        for (int i = 1; i < 4; i++)
        {
            bounds.Encapsulate(relativeParent != null ? relativeParent.InverseTransformPoint(corners[i]) : corners[i]);
        }
        return bounds;
    }

    /// <summary>Fits the BoxCollider on this object, if any, to the rect.</summary>
    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null)
        {
            return;
        }
        Vector3[] corners = LocalCorners;
        box.center = (corners[0] + corners[2]) * 0.5f;
        box.size = new Vector3(mWidth, mHeight, box.size.z);
    }

    /// <summary>Puts the widget on whole pixels; sprites and textures also take their art's size when they know it.</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
    }
}
