// Stand-in for NGUI's UILabel: a widget that holds its text and text settings; draws nothing.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Outline
    }

    public enum Overflow
    {
        ShrinkContent,
        ResizeHeight
    }

    [SerializeField] protected string mText = string.Empty;
    [SerializeField] protected int mFontSize = 16;
    [SerializeField] protected Effect mEffectStyle = Effect.None;
    [SerializeField] protected Overflow mOverflow = Overflow.ShrinkContent;
    [SerializeField] protected NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;

    /// <summary>Stored only (NGUI keeps such a label drawn while its object is off).</summary>
    public bool immuneToDisable;

    /// <summary>The text; null reads back as empty.</summary>
    public string text
    {
        get { return mText; }
        set { mText = value ?? string.Empty; }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { mFontSize = value; }
    }

    public Effect effectStyle
    {
        get { return mEffectStyle; }
        set { mEffectStyle = value; }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set { mOverflow = value; }
    }

    public NGUIText.Alignment alignment
    {
        get { return mAlignment; }
        set { mAlignment = value; }
    }
}
