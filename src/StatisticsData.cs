/*
 * Holds named getters that produce statistic values on demand. TrySet copies one of these values
 * into an event's dictionary, optionally under a different key.
 */
using System.Collections.Generic;

public class StatisticsData
{
    /// <summary>
    /// The field is typed as Dictionary but built as DicList, so calls through it use Dictionary's
    /// members.
    /// </summary>
    public static Dictionary<string, StatisticsDataGetter> values = new DicList<string, StatisticsDataGetter>();

    public static bool TrySet(Dictionary<string, string> eventData, string getKey, string setKey = null)
    {
        // With no setKey, the value keeps its own name. For example, TrySet(d, "playerLevel")
        // writes d["playerLevel"].
        if (setKey == null)
            setKey = getKey;
        string value;
        if (TryGet(getKey, out value))
        {
            // This overwrites any entry already under setKey. A missing key leaves eventData
            // unchanged and returns false.
            eventData[setKey] = value;
            return true;
        }
        return false;
    }

    public static bool TryGet(string key, out string value)
    {
        StatisticsDataGetter getter;
        if (values.TryGetValue(key, out getter))
        {
            // The getter runs on every lookup, so the value is taken at the moment of the call.
            value = getter();
            return true;
        }
        value = null;
        return false;
    }
}
