using System;
using System.Collections.Generic;

namespace StatisticsModule
{
    /// <summary>
    /// Turns each Statistics.Report into the event of the statistics_events table, with the values
    /// it names, and raises Invoked for the analytics services. Ids the table lacks are dropped.
    /// </summary>
    public class StatisticsController : SharedObject
    {
        public event Action<EventArgs> Invoked;

        public override void Init()
        {
            Statistics.Reported += Report;
        }

        public override void Dispose()
        {
            Statistics.Reported -= Report;
        }

        public void Report(int statId)
        {
            StatisticsEventsEntries entry;
            if (StatisticsContentMap.Events == null || !StatisticsContentMap.Events.TryGetValue(statId, out entry))
            {
                return;
            }
            var args = new EventArgs { id = statId, name = entry.name, code = entry.code, flurry = entry.flurry, appsFlyer = entry.appsFlyer };
            if (entry.values.Length > 0)
            {
                var pairs = new List<string>();
                foreach (var key in entry.values)
                {
                    string value;
                    if (StatisticsData.TryGet(key, out value))
                    {
                        pairs.Add(key);
                        pairs.Add(value);
                    }
                }
                args.valuePairs = pairs.ToArray();
            }
            Invoked.SafeInvoke(args);
        }
    }
}
