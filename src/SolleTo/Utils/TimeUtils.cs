/*
 * Stateless helpers that convert between Unix time, seconds, minutes and days, and format
 * durations as analytics buckets or timer text.
 */
using System;

namespace SolleTo.Utils
{
    public static class TimeUtils
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static int DateTimeToUnixTimestamp(DateTime dateTime)
        {
            // Local times are converted to UTC first, and the fractional seconds are truncated.
            return (int) (dateTime.ToUniversalTime() - Epoch).TotalSeconds;
        }

        public static int SecondsToMinutes(int seconds)
        {
            // Integer division truncates, so 119 seconds gives 1 minute.
            return seconds / 60;
        }

        public static int SecondsToDays(int seconds)
        {
            return seconds / 86400;
        }

        /// <summary>
        /// The span of play time the minutes fall in, for analytics: "0-10", "10-30", "30-60",
        /// "60-180", "180-600" or "600+".
        /// </summary>
        public static string GetMinutesInterval(int minutes)
        {
            int[] bounds = { 10, 30, 60, 180, 600 };
            int lower = 0;
            // Tracing 45: it passes 10 and 30 and stops at 60, giving "30-60". Negative minutes
            // give "0-10", and 600 or more gives "600+".
            foreach (int bound in bounds)
            {
                if (minutes < bound)
                {
                    return lower + "-" + bound;
                }
                lower = bound;
            }
            return lower + "+";
        }

        /// <summary>
        /// Seconds as a timer counter: "m:ss", or "h:mm:ss" from an hour on.
        /// </summary>
        public static string ToTimerCounter(int seconds)
        {
            // Negative input is clamped to 0. For example, 125 gives "2:05" and 3725 gives
            // "1:02:05".
            var span = TimeSpan.FromSeconds(Math.Max(seconds, 0));
            return span.TotalHours >= 1
                ? string.Format("{0}:{1:00}:{2:00}", (int) span.TotalHours, span.Minutes, span.Seconds)
                : string.Format("{0}:{1:00}", span.Minutes, span.Seconds);
        }
    }
}
