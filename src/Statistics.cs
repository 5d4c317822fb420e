/*
 * Reports statistic events. Report can store a key/value pair in StatisticsData as a getter that
 * returns that fixed string, and then raises Reported with the event id.
 */
using UnityEngine;

public class StatEventArgs
{
    public string stringArgs;
}

public static class Statistics
{
    #region public stuff
    public static event StatReport Reported;

    public static void Report(int statId,string key = null,string value = null)
	{
        // A value is stored only when both key and value are non-null. A later report with the
        // same key replaces the earlier getter.
        if (key != null && value!= null)
        {
            StatisticsData.values[key] = () => value;
        }
		// The null check skips raising the event when nobody has subscribed.
		if (Reported != null) 
		{
			Reported(statId);
        }
	}

	#endregion
}
