using System;

/// <summary>
/// The embedded language file: a list of key and text pairs.
/// </summary>
[Serializable]
public class EmbeddedLocalizationsMap
{
    [Serializable]
    public class Item
    {
        public string id;
        public string text;
    }

    public Item[] objects;
}
