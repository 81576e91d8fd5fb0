/*
 * Holds the schedule mode: stop after an occurrence count, or at an end date.
 */
namespace Prisarex.Helpers
{
    public static class Enums
    {
        public enum ScheduleType
        {
            ByOccurrences = 0,
            ByScheduledDate = 1
        }
    }
}
