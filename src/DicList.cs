/*
 * Hides Add, Remove, Clear and the indexer with versions that keep ValuesList in step. Calls made
 * through a plain Dictionary reference reach the base members and skip the list.
 */
using System.Collections.Generic;

/// <summary>
/// A dictionary that also keeps its values in a list, in the order they were first added.
/// </summary>
public class DicList<TKey, TValue> : Dictionary<TKey, TValue>
{
    public readonly List<TValue> ValuesList = new List<TValue>();

    public new TValue this[TKey key]
    {
        get { return base[key]; }
        set
        {
            TValue old;
            if (TryGetValue(key, out old))
            {
                // A replacement overwrites the old value in its place, found by IndexOf as the
                // first equal value, so the list keeps the order of first addition.
                ValuesList[ValuesList.IndexOf(old)] = value;
            }
            else
            {
                ValuesList.Add(value);
            }
            base[key] = value;
        }
    }

    public new void Add(TKey key, TValue value)
    {
        // base.Add goes first, so a duplicate key throws before the list is touched.
        base.Add(key, value);
        ValuesList.Add(value);
    }

    public new bool Remove(TKey key)
    {
        TValue old;
        if (!TryGetValue(key, out old))
        {
            return false;
        }
        ValuesList.Remove(old);
        return base.Remove(key);
    }

    public new void Clear()
    {
        base.Clear();
        ValuesList.Clear();
    }
}
