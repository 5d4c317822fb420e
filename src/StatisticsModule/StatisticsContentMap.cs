/*
 * Loads the analytics events table, keyed by id, and the analytics settings into static fields for
 * the analytics code to read.
 */
using System.Collections.Generic;
using SolleTo.Content;

namespace StatisticsModule
{
    /// <summary>
    /// The analytics settings and events.
    /// </summary>
    public class StatisticsContentMap : ContentMapBase
    {
        public static StatisticsSettingsEntry StatisticsSettings;

        public static Dictionary<int, StatisticsEventsEntries> Events;

        public override void Deserialize()
        {
            // Only the events table is read here, and the base Deserialize is not called after it.
            Events = ReadInt<StatisticsEventsEntries>("statistics_events");
        }

        public override void DeserializeSettings()
        {
            StatisticsSettings = new StatisticsSettingsEntry();
            StatisticsSettings.Deserialize();
        }
    }
}
