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
    }
}
