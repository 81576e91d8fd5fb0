using System;
using System.Collections.Generic;
using System.Linq;

namespace Prisarex.Helpers
{
    public static class ScheduleHelper
    {
        #region DAYS

        /// <summary>
        /// The start date and every numberOfDays-th day after it are added. Either the end date or
        /// numberOfOccurrences stops the loop, and startDate plus maximumYearsAllowed always bounds
        /// it. A numberOfDays of 0 or less gives no dates for a date range, and with occurrences
        /// only stops at the occurrence count.
        /// </summary>
        public static List<DateTime> GetValidDatesByDays(DateTime startDate, DateTime? endDate, int numberOfDays, int numberOfOccurrences, int maximumYearsAllowed, Enums.ScheduleType type = Enums.ScheduleType.ByScheduledDate)
        {
            var result = new List<DateTime>();

            // Method to execute for next date
            Func<DateTime, DateTime> executeNextDaysInterval = date =>
            {
                result.Add(date);
                return date.AddDays(numberOfDays);
            };

            var currentDate = startDate;

            // Use Scheduled Date Range for determining the occurrences
            if (type == Enums.ScheduleType.ByScheduledDate)
            {
                // Analyze the scheduled date
                if (startDate != new DateTime() && endDate != null && endDate != new DateTime() && endDate >= startDate && numberOfDays > 0)
                {
                    var end = Convert.ToDateTime(endDate);

                    // Both bounds are inclusive, so a date falling exactly on the end date is
                    // added.
                    while (end.Subtract(currentDate).TotalDays >= 0 && startDate.AddYears(maximumYearsAllowed) >= currentDate)
                    {
                        // Use new method using active current date to add the days.
                        currentDate = executeNextDaysInterval(currentDate);
                    }
                }
            }
            else
            {
                // Use number of occurrences for determining the occurrences
                if (startDate != new DateTime() && result.Count < numberOfOccurrences)
                {
                    // Use the supplied number of days
                    while (result.Count < numberOfOccurrences && startDate.AddYears(maximumYearsAllowed) >= currentDate)
                    {
                        // Use new method using active current date to add the days.
                        currentDate = executeNextDaysInterval(currentDate);
                    }
                }
            }

            return result;
        }

        #endregion

        #region WEEKS

        public static List<DateTime> GetValidDatesByWeeks(DateTime startDate,
            DateTime? endDate,
            int numberOfWeeks,
            List<bool> selectedDays,
            int numberOfOccurrences,
            int maximumYearsAllowed,
            Enums.ScheduleType type = Enums.ScheduleType.ByScheduledDate)
        {
            var result = new List<DateTime>();

            // The weekday of the start date marks where each week begins, so a multi-week gap is
            // applied each time the walk comes back to that weekday.
            var dayOfWeek = (int)startDate.DayOfWeek;

            // Set current date to start date, can move this later if it has value
            var currentDate = startDate;

            var daysSelected = new Dictionary<int, bool>();
            // Index 0 is Sunday, matching (int)DayOfWeek; entries beyond index 6 never match a
            // date.
            for (var i = 0; i < selectedDays.Count; i++)
            {
                daysSelected.Add(i, selectedDays[i]);
            }

            var days = daysSelected.Where(p => p.Value).ToList();

            // Exit out if there are no days selected.
            if (!days.Any()) return result;

            // Method to execute for next date
            Func<DateTime, DateTime> executeNextDaysInterval = date =>
            {
                var currentDayOfWeek = (int) date.DayOfWeek;

                if (days.Any(p => p.Key == currentDayOfWeek))
                    result.Add(date);

                var newDate = date.AddDays(1);

                // With numberOfWeeks 2 and a Monday start, after the next Sunday the walk jumps 7
                // more days, so it lands on the Monday two weeks after the start.
                if ((int) newDate.DayOfWeek == dayOfWeek && numberOfWeeks > 1)
                {
                    var remainingNumberOfDays = 7*(numberOfWeeks - 1);
                    newDate = newDate.AddDays(remainingNumberOfDays);
                }

                return newDate;
            };

            // Use Scheduled Date Range for determining the occurrences
            if (type == Enums.ScheduleType.ByScheduledDate)
            {
                // Analyze the scheduled date
                if (startDate == new DateTime() || endDate == null || endDate == new DateTime() || endDate < startDate) return result;

                var end = Convert.ToDateTime(endDate);

                while (end.Subtract(currentDate).TotalDays >= 0 && startDate.AddYears(maximumYearsAllowed) >= currentDate)
                {
                    currentDate = executeNextDaysInterval(currentDate);
                }
            }
            else
            {
                // Use number of occurrences for determining the occurrences
                if (startDate == new DateTime() || result.Count >= numberOfOccurrences) return result;

                // Use the supplied number of weeks
                while (result.Count < numberOfOccurrences && startDate.AddYears(maximumYearsAllowed) >= currentDate)
                {
                    currentDate = executeNextDaysInterval(currentDate);
                }
            }

            return result;
        }

        #endregion

        #region MONTHS

        public static List<DateTime> GetValidDatesByMonths(DateTime startDate, DateTime? endDate, int numberOfMonths, int dayOfMonth, int numberOfOccurrences, int maximumYearsAllowed, Enums.ScheduleType type = Enums.ScheduleType.ByScheduledDate)
        {
            var result = new List<DateTime>();

            // Method to execute for next date
            Func<DateTime, DateTime> executeNextMonthsInterval = date =>
            {
                // A day of the start month before the start date is no occurrence.
                if (date >= startDate.Date)
                    result.Add(date);
                // Each step goes back to dayOfMonth, or the month's last day when the month is
                // shorter: from 31 Jan, one month at a time gives 28 or 29 Feb, then 31 Mar.
                var next = date.AddMonths(numberOfMonths);
                return new DateTime(next.Year, next.Month, Math.Min(dayOfMonth, DateTime.DaysInMonth(next.Year, next.Month)));
            };

            // This will find the first date matching the day of the month in the start date
            // (the month's last day when the month is shorter)
            var currentDate = new DateTime(startDate.Year, startDate.Month, Math.Min(dayOfMonth, DateTime.DaysInMonth(startDate.Year, startDate.Month)));

            // Use Scheduled Date Range for determining the occurrences
            if (type == Enums.ScheduleType.ByScheduledDate)
            {
                // Analyze the scheduled date
                if (startDate == new DateTime() || endDate == null || endDate == new DateTime() || endDate < startDate || numberOfMonths < 1)
                    return result;

                var end = Convert.ToDateTime(endDate);

                while (end.Subtract(currentDate).TotalDays >= 0 && startDate.AddYears(maximumYearsAllowed) >= currentDate)
                {
                    currentDate = executeNextMonthsInterval(currentDate);
                }
            }
            else
            {
                // Use number of occurrences for determining the occurrences
                if (startDate == new DateTime() || result.Count >= numberOfOccurrences || numberOfMonths < 1)
                    return result;

                while (result.Count < numberOfOccurrences && startDate.AddYears(maximumYearsAllowed) >= currentDate)
                {
                    // Add this date to the result list
                    currentDate = executeNextMonthsInterval(currentDate);
                }
            }

            return result;
        }

        #endregion

        #region YEARS

        public static List<DateTime> GetValidDatesByYears(DateTime startDate, 
            DateTime? endDate, 
            int numberOfYears, 
            int monthValue, 
            int dayValue, 
            int numberOfOccurrences, 
            int maximumYearsAllowed, 
            Enums.ScheduleType type = Enums.ScheduleType.ByScheduledDate)
        {
            var result = new List<DateTime>();

            Func<DateTime, DateTime> executeNextYearsInterval = date =>
            {
                // A date of the start year before the start date is no occurrence.
                if (date >= startDate.Date)
                    result.Add(date);
                // 29 Feb falls on 28 Feb in non-leap years, and on 29 Feb again in leap years.
                var next = date.AddYears(numberOfYears);
                return new DateTime(next.Year, monthValue, Math.Min(dayValue, DateTime.DaysInMonth(next.Year, monthValue)));
            };

            // This will find the first date matching the day of the month in the start date
            // (28 Feb for 29 Feb in a non-leap year)
            var currentDate = new DateTime(startDate.Year, monthValue, Math.Min(dayValue, DateTime.DaysInMonth(startDate.Year, monthValue)));

            // Use Scheduled Date Range for determining the occurrences
            if (type == Enums.ScheduleType.ByScheduledDate)
            {
                // Analyze the scheduled date
                if (startDate == new DateTime() || endDate == null || endDate == new DateTime() || endDate < startDate || numberOfYears < 1)
                return result;

                var end = Convert.ToDateTime(endDate);

                while (end.Subtract(currentDate).TotalDays >= 0 && startDate.AddYears(maximumYearsAllowed) >= currentDate)
                {
                    currentDate = executeNextYearsInterval(currentDate);
                }
            }
            else
            {
                // Use number of occurrences for determining the occurrences
                if (startDate == new DateTime() || result.Count >= numberOfOccurrences || numberOfYears < 1)
                    return result;

                while (result.Count < numberOfOccurrences && startDate.AddYears(maximumYearsAllowed) >= currentDate)
                {
                    // Add this date to the result list
                    currentDate = executeNextYearsInterval(currentDate);
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Gets the current fiscal year, which starts in October.
        /// </summary>
        /// <returns>
        /// An integer that represents the fiscal year.
        /// </returns>
        public static int GetFiscalYear()
        {
            var currentDate = DateTime.Now;
            var month = currentDate.Month;
            var year = currentDate.Year;

            // October to December belong to the next year's fiscal year, so November 2023 gives
            // 2024.
            if (month == 10 || month == 11 || month == 12)
            {
                year++;
            }

            return year;
        }
    }
}
