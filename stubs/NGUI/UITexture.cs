// Stand-in for NGUI's UITexture: a widget that holds the texture it would draw; draws nothing.
using UnityEngine;

public class UITexture : UIWidget
{
    [SerializeField] protected Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    /// <summary>Whole pixels, and the texture's own size when it has one.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mTexture != null)
        {
            width = mTexture.width;
            height = mTexture.height;
        }
    }
}
