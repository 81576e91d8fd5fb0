using System;

namespace WindowsDashboard.Helpers
{
    /// <summary>
    /// Durations as hours:minutes:seconds; hours keep counting past a day, e.g. 90061 seconds
    /// gives "25:01:01".
    /// </summary>
    public static class DateTimeHelper
    {
        public static string ConvertHmsFromSeconds(double seconds)
            => ConvertHms(TimeSpan.FromSeconds(seconds));

        /// <summary>
        /// Ticks are 100 ns units, as in TimeSpan.Ticks.
        /// </summary>
        public static string ConvertHmsFromTicks(long ticks)
            => ConvertHms(TimeSpan.FromTicks(ticks));

        private static string ConvertHms(TimeSpan time)
            => $"{(long)time.TotalHours:00}:{time.Minutes:00}:{time.Seconds:00}";
    }
}
