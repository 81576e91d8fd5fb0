using System;
using System.Text.RegularExpressions;
using WindowsDashboard.Modules.Base.Models;

namespace WindowsDashboard.Helpers
{
    /// <summary>
    /// Text formatting for the dashboard's values; byte counts are shown in the unit the caller
    /// picks.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Converts a byte count to the unit and formats it with the given precision; a converted
        /// value at or above maxBeforeDecimal is shown without decimals, e.g. 2048 KB gives
        /// "2,048 KB" with the default 100.
        /// </summary>
        public static string FormatUnitValue(double value, Units unit, int precision, double maxBeforeDecimal = 100, bool withUnit = true)
        {
            var converted = value / Math.Pow(1024, (int)unit + 1);
            var text = FormatPrecision(converted, converted >= maxBeforeDecimal ? 0 : precision);
            return withUnit ? $"{text} {GetUnitText(unit)}" : text;
        }

        public static string FormatPrecision(double number, int precision)
            => Prisarex.Helpers.StringHelper.FormatPrecision(number, precision);

        public static string RemoveExcessSpaces(string text)
            => Prisarex.Helpers.StringHelper.RemoveExcessSpaces(text).TrimEnd();

        /// <summary>
        /// "RunningOrFullPower" gives "Running or full power".
        /// </summary>
        public static string ConvertPascalCaseToSentence(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            var spaced = Regex.Replace(text, @"(?<=[a-z0-9])(?=[A-Z])", " ");
            return spaced.Substring(0, 1).ToUpper() + spaced.Substring(1).ToLower();
        }

        /// <summary>
        /// Shows a used amount against a total in one unit, e.g. "1.50 / 4.00 GB".
        /// </summary>
        public static string ConvertToFriendlyRatioView(double used, double total, Units unit, int precision, double maxBeforeDecimal)
        {
            return $"{FormatUnitValue(used, unit, precision, maxBeforeDecimal, false)} / " +
                   FormatUnitValue(total, unit, precision, maxBeforeDecimal);
        }

        private static string GetUnitText(Units unit)
        {
            switch (unit)
            {
                case Units.InMb: return "MB";
                case Units.InGb: return "GB";
                default: return "KB";
            }
        }
    }
}
