// Stand-in for NGUI's UISpriteData: one sprite of an atlas, known by its name.
using System;

[Serializable]
public class UISpriteData
{
    public string name = "Sprite";
}
