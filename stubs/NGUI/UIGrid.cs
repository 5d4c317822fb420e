// Stand-in for NGUI's UIGrid: places its active children in cells, row by row (or column by column), on Start and after repositionNow.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    /// <summary>Horizontal fills rows left to right; Vertical fills columns top to bottom.</summary>
    public Arrangement arrangement = Arrangement.Horizontal;

    public float cellWidth = 200f;
    public float cellHeight = 200f;

    /// <summary>Cells in a row (Horizontal) or a column (Vertical); 0 for one endless line.</summary>
    public int maxPerLine;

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
    /// The active children in order go to cells cellWidth apart to the right and cellHeight apart downwards,
    /// starting at the grid's origin; each keeps its own z.
    /// </summary>
    public virtual void Reposition()
    {
        reposition_ = false;
        int x = 0;
        int y = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            float z = child.localPosition.z;
            child.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, z)
                : new Vector3(cellWidth * y, -cellHeight * x, z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                y++;
            }
        }
    }

    protected virtual void Start()
    {
        Reposition();
    }

    protected virtual void Update()
    {
        if (reposition_)
        {
            Reposition();
        }
    }
}
