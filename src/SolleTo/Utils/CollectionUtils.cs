using System;
using System.Collections.Generic;

namespace SolleTo.Utils
{
    public static class CollectionUtils
    {
        /// <summary>
        /// Calls the function on each item in order and removes the items it returns true for.
        /// </summary>
        public static void IterateAndRemove<T>(this List<T> list, Func<T, bool> function)
        {
            for (var i = 0; i < list.Count; i++)
            {
                if (function(list[i]))
                {
                    list.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// The value under the key, added as a new one when the dictionary has none.
        /// </summary>
        public static TValue GetOrSet<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key) where TValue : new()
        {
            TValue value;
            if (!dictionary.TryGetValue(key, out value))
            {
                value = new TValue();
                dictionary.Add(key, value);
            }
            return value;
        }

        public static TValue[] DictionaryValuesToArray<TKey, TValue>(this Dictionary<TKey, TValue> dictionary)
        {
            var values = new TValue[dictionary.Count];
            dictionary.Values.CopyTo(values, 0);
            return values;
        }
    }
}
