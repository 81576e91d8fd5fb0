using System;
using System.Linq;

namespace Prisarex.Helpers
{
    public static class DateHelper
    {
        /// <summary>
        /// Formats a DateTime? object to return as a valid string
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string FormatDate(DateTime? date, string format, bool convertToUtc = false)
        {
            // Both null and DateTime.MinValue count as no date and give "(none)".
            if (!date.HasValue || date == new DateTime())
                return "(none)";

            if (!convertToUtc)
            {
                return Convert.ToDateTime(date).ToString(format);
            }

            // ToUniversalTime treats a value of Unspecified kind as local time before shifting it.
            return Convert.ToDateTime(date).ToUniversalTime().ToString(format);
        }

        /// <summary>
        /// Parses a DTG string into a usable DateTime.
        /// </summary>
        /// <example>Source : 090456ZJUN14, Result : 9 June 2014 04:56 </example>
        /// <param name="dtg">The DTG input parameter of the Time of Departure / Arrival</param>
        /// <returns></returns>
        public static DateTime? ConvertDTGToDate(string dtg)
        {
            // Null is returned for any input that is not exactly 12 characters or does not form a
            // valid date; a null string throws on Length.
            DateTime? result = null;

            // DTG STRING HAS TO BY ALLWAYS 12 FOR THIS TO WORK
            if (dtg.Length == 12)
            {
                // Pull the time strings out of the dtg string (ex: 0813)
                var timeString = dtg.Substring(2, 4);

                // Extract the actual Hours and minutes from the time string
                var hour = timeString.Substring(0, 2);
                // The layout is DDHHMM, a zone letter, MMM, YY; for "090456ZJUN14" that is day 09,
                // 04:56, June, 2014. The zone letter at index 6 is never read and the result is
                // always marked UTC.
                var minute = timeString.Substring(2, 2);

                // Build the day string
                var day = dtg.Substring(0, 2);

                // Reset month value 
                var month = "";

                // Build the month string. 
                // NOTE:  The is NOT CASE SENSITIVE!
                var monthString = dtg.Substring(7, 3).ToLower();

                // An unknown month leaves month empty; Convert.ToInt32("") then throws and the
                // catch returns null.
                switch (monthString)
                {
                    case "jan":
                        month = "01"; break;
                    case "feb":
                        month = "02"; break;
                    case "mar":
                        month = "03"; break;
                    case "apr":
                        month = "04"; break;
                    case "may":
                        month = "05"; break;
                    case "jun":
                        month = "06"; break;
                    case "jul":
                        month = "07"; break;
                    case "aug":
                        month = "08"; break;
                    case "sep":
                        month = "09"; break;
                    case "oct":
                        month = "10"; break;
                    case "nov":
                        month = "11"; break;
                    case "dec":
                        month = "12"; break;
                }

                // Build the year string.
                var year = "20" + dtg.Substring(10, 2);

                try
                {
                    // Out-of-range parts such as day 31 in a 30-day month or hour 25 throw here
                    // and give null. Only years 2000 to 2099 can come out.
                    result = new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day), Convert.ToInt32(hour), Convert.ToInt32(minute), 0, DateTimeKind.Utc);
                }
                catch { }
            }

            return result;
        }

        /// <summary>
        /// Returns the integer representation of the difference in days between the given start and end dates.
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static int GetDurationInDays(DateTime? startDate, DateTime? endDate)
        {
            var result = 0;

            if (!startDate.HasValue || !endDate.HasValue) return result;

            var start = Convert.ToDateTime(startDate);
            var end = Convert.ToDateTime(endDate);

            // Subtract is not adjusted for the Kind of either value.
            var totalNumberOfDays = end.Subtract(start).TotalDays;

            // Convert.ToInt32 rounds to the nearest whole day, with halves going to even, so 1.5
            // days gives 2 and 2.5 days gives 2. A negative span gives a negative count.
            result = Convert.ToInt32(totalNumberOfDays);

            return result;
        }
    }
}
