using System.Collections.Generic;

namespace FacebookFriendsModule
{
    /// <summary>
    /// Reads a field of a Graph reply object. A null object, a missing key or a value of another
    /// type gives false and the type's default.
    /// </summary>
    public static class FacebookResponseParseHelper
    {
        public static bool TryGet<T>(Dictionary<string, object> dictionary, string key, out T value)
        {
            object item;
            if (dictionary != null && dictionary.TryGetValue(key, out item) && item is T)
            {
                value = (T) item;
                return true;
            }
            value = default(T);
            return false;
        }
    }
}
