/*
 * Converts a hexadecimal FILETIME string into a UTC DateTime.
 */
using System;
using System.Globalization;

namespace Prisarex.WMI.Updates
{
    /// <summary>
    /// Provides helper operations for update information.
    /// </summary>
    public static class UpdateInfoOperation
    {
        /// <summary>
        /// The string is read as bare hex with no 0x prefix; for example, "0" gives the FILETIME
        /// epoch.
        /// </summary>
        public static DateTime ConvertFileTimeToDateTime(string fileTime)
        {
            var fileTimeUi64 = long.Parse(fileTime, NumberStyles.AllowHexSpecifier);
            return DateTime.FromFileTimeUtc(fileTimeUi64);
        }
    }
}
