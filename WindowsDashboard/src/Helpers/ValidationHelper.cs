using System.Text.RegularExpressions;

namespace WindowsDashboard.Helpers
{
    public static class ValidationHelper
    {
        /// <summary>
        /// True when the pattern matches anywhere in the text (see RegularExpressions).
        /// </summary>
        public static bool EvaluateExpression(this string text, string pattern)
            => Regex.IsMatch(text ?? "", pattern);
    }
}
