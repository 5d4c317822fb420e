// Stand-in for NGUI's UIProgressBar: holds a 0..1 value; draws nothing.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    [SerializeField] protected float mValue = 1f;

    /// <summary>The fill, clamped to 0..1.</summary>
    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }

    /// <summary>Sets the value (nothing listens, so notify changes nothing).</summary>
    public void Set(float value, bool notify)
    {
        this.value = value;
    }
}
