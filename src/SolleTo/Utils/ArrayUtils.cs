using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace SolleTo.Utils
{
    public static class ArrayUtils
    {
        /// <summary>
        /// Joins the items' ToString with separator; a null collection gives "null" and a null
        /// item "null".
        /// </summary>
        public static string ArrayToString(this IEnumerable array, string separator = ", ")
        {
            if (array == null)
                return "null";

            var result = new StringBuilder();
            bool first = true;
            foreach (object item in array)
            {
                if (!first)
                    result.Append(separator);
                result.Append(item == null ? "null" : item.ToString());
                first = false;
            }
            return result.ToString();
        }

        /// <summary>
        /// Joins the pairs as key, pairSeparator, value, each pair after the first preceded by
        /// separator.
        /// </summary>
        public static string DictionaryToString<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, string pairSeparator, string separator)
        {
            var result = new StringBuilder();
            bool first = true;
            foreach (var pair in dictionary)
            {
                if (!first)
                    result.Append(separator);
                result.Append(pair.Key).Append(pairSeparator).Append(pair.Value);
                first = false;
            }
            return result.ToString();
        }
    }
}
