// Stand-in for NGUI's UISprite: a widget that holds its atlas and sprite name; draws nothing.
using UnityEngine;

public class UISprite : UIWidget
{
    [SerializeField] protected string mSpriteName = string.Empty;

    /// <summary>Not serialized: prefab loading would otherwise give each sprite a blank atlas child.</summary>
    protected UIAtlas mAtlas;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value ?? string.Empty; }
    }
}
