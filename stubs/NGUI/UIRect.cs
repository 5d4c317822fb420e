// Stand-in for NGUI's UIRect: the base of widgets and panels; keeps its anchors (stored, not applied) and its alpha.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    /// <summary>One side's anchor: a point at `relative` (0..1) across the target's rect, plus `absolute` pixels.</summary>
    [Serializable]
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public AnchorPoint()
        {
        }

        internal AnchorPoint(float relative)
        {
            this.relative = relative;
        }

        internal void Set(Transform target, float relative, int absolute)
        {
            this.target = target;
            this.relative = relative;
            this.absolute = absolute;
        }

        /// <summary>
        /// Keeps the target and relative point and sets absolute so the side lands at x, a position in parent's space.
        /// The target's left and right edges come from its widget rect, or its position when it has none.
        /// </summary>
        public void SetHorizontal(Transform parent, float localPos)
        {
            if (target == null)
            {
                absolute = Mathf.FloorToInt(localPos + 0.5f);
                return;
            }
            Vector3[] corners = target.GetComponent<UIRect>()?.worldCorners;
            Vector3 left = corners != null ? corners[0] : target.position;
            Vector3 right = corners != null ? corners[2] : target.position;
            if (parent != null)
            {
                left = parent.InverseTransformPoint(left);
                right = parent.InverseTransformPoint(right);
            }
            float side = Mathf.Lerp(left.x, right.x, relative);
            absolute = Mathf.FloorToInt(localPos - side + 0.5f);
        }
    }

    /// <summary>When NGUI would refresh the anchors: on enable or every frame.</summary>
    public enum AnchorUpdate
    {
        OnEnable,
        OnUpdate
    }

    public AnchorPoint leftAnchor = new AnchorPoint(0f);
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint(0f);
    public AnchorPoint topAnchor = new AnchorPoint(1f);

    /// <summary>Stored only: anchors are not applied, so a widget keeps the size and position it is given.</summary>
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    public Transform cachedTransform => transform;

    /// <summary>The camera drawing the UI this rect belongs to: a camera under its root, else the main camera.</summary>
    public Camera anchorCamera
    {
        get
        {
            Camera cam = transform.root.GetComponentInChildren<Camera>(true);
            return cam != null ? cam : Camera.main;
        }
    }

    public abstract float alpha { get; set; }

    /// <summary>Bottom-left, top-left, top-right, bottom-right, in world space.</summary>
    public abstract Vector3[] worldCorners { get; }

    /// <summary>Alpha times the alpha of every rect above it (what NGUI draws with).</summary>
    internal float FinalAlpha
    {
        get
        {
            float a = alpha;
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                UIRect rect = t.GetComponent<UIRect>();
                if (rect != null)
                {
                    return a * rect.FinalAlpha;
                }
            }
            return a;
        }
    }

    public void SetAnchor(GameObject go)
    {
        SetAnchor(go != null ? go.transform : null);
    }

    /// <summary>Anchors all four sides to the target's edges (null clears them).</summary>
    public void SetAnchor(Transform t)
    {
        leftAnchor.Set(t, 0f, 0);
        bottomAnchor.Set(t, 0f, 0);
        rightAnchor.Set(t, 1f, 0);
        topAnchor.Set(t, 1f, 0);
    }

    /// <summary>Anchors the sides to the target's edges with pixel offsets.</summary>
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        Transform t = go != null ? go.transform : null;
        leftAnchor.Set(t, 0f, left);
        bottomAnchor.Set(t, 0f, bottom);
        rightAnchor.Set(t, 1f, right);
        topAnchor.Set(t, 1f, top);
    }

    public void SetAnchor(GameObject go, float left, int leftOffset, float bottom, int bottomOffset,
        float right, int rightOffset, float top, int topOffset)
    {
        Transform t = go != null ? go.transform : null;
        leftAnchor.Set(t, left, leftOffset);
        bottomAnchor.Set(t, bottom, bottomOffset);
        rightAnchor.Set(t, right, rightOffset);
        topAnchor.Set(t, top, topOffset);
    }

    /// <summary>Does nothing: anchors are stored, not applied.</summary>
    public void UpdateAnchors()
    {
    }

    /// <summary>Does nothing: anchors are stored, not applied.</summary>
    public void ResetAndUpdateAnchors()
    {
    }
}
