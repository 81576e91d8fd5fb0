using System;
using System.Text.RegularExpressions;

namespace Prisarex.Helpers
{
    public static class StringHelper
    {
        /// <summary>
        ///  Remove Line breaks to assist in displaying on embassy portal. Assists with displaying full procedural description including line breaks.
        /// </summary>
        /// <param name="source">The source parameter is the string being altered to remove Line Breaks.</param>
        /// <returns>The method returns a string with all the line breaks replaced with empty characters.</returns>
        public static string RemoveLineBreaks(string source)
        {
            string result = "";

            if (!String.IsNullOrEmpty(source))
            {
                // Line breaks are removed, not replaced by spaces, so words on either side of a
                // break join. Null or empty input gives "".
                result = source.Replace("\n", "").Replace("\r", "");
            }

            return result;
        }

        /// <summary>
        ///  Remove Excess Spaces within the Proc Description
        /// </summary>
        public static string RemoveExcessSpaces(string procDesc)
        {
            string returnstr = "";

            // A null input throws. Only spaces split words, and every kept word gets a trailing
            // space, so "a  b" gives "a b " and an all-space input gives "".
            string[] results = procDesc.Split(' ');

            for (int i = 0; i < results.Length; i++)
            {
                if (results[i].Trim() != "")
                {
                    returnstr = returnstr + results[i] + " ";
                }

            }

            return returnstr;
        }

        public static string FormatPrecision(double number, int precision)
        {
            var d = Math.Round(number, precision, MidpointRounding.ToEven);
            // The "n" format adds group separators in the current culture, so 1234.5 with
            // precision 2 gives "1,234.50" under en-US.
            return string.Format("{0:n" + precision + "}", d);
        }

        /// <summary>
        /// Builds a valid network URI from a machine name and valid file path with all the correct delimiters swapped out to build a valid file path.
        /// </summary>
        /// <example> Using a local directory C:\\path\\PortalFiles\\Attachments\\File.png, would be translated to \\\\machinename\\C$\\path\\PortalFiles\\Attachments\\File.png
        /// </example>
        /// <param name="machinename">This is the machine name of the server that that file resides on. Include it in the path to force access.</param>
        /// <param name="path">This is the path of the file in question.</param>
        /// <returns></returns>
        public static string ConvertDirectoryToRemotePath(string machinename, string path)
        {
            // "C:\x" on machine "srv" becomes "\\srv\C$\x". Every colon in the path is replaced,
            // not only the drive colon.
            var networkPath = "\\\\" + machinename + "\\" + path.Replace(":", "$");

            // Both arguments are the same single backslash, so this returns the string unchanged.
            return networkPath.Replace("\\", @"\");
        }

        /// <summary>
        /// Converts a string to TitleCase
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ConvertToTitleCase(string value)
        {
            var result = value;

            if (String.IsNullOrEmpty(value))
                return result;

            var valueLower = value.ToLower();

            // Only the first letter of the text and the first character after a period and
            // whitespace are upper-cased; everything else stays lower-case, as in sentence case.
            var regex = new Regex(@"(^[a-z])|\.\s+(.)", RegexOptions.ExplicitCapture);
            result = regex.Replace(valueLower, match => match.Value.ToUpper());

            return result;
        }

        /// <summary>
        /// Converts a string to StartCase
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ConvertToStartCase(string value)
        {
            var result = value;

            if (String.IsNullOrEmpty(value))
                return result;

            var valueLower = value.ToLower();

            // Ya damn i stole this one: found it here http://stackoverflow.com/questions/1236340/c-sharp-regex-to-turn-string-into-title-case
            result = Regex.Replace(valueLower, @"\b[a-z]\w+", m => m.Value[0].ToString().ToUpper() + m.Value.Substring(1));

            return result;
        }

        /// <summary>
        /// Converts a value (of type SecureString) to a String (of type string)
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string SecureStringToString(System.Security.SecureString value)
        {
            // The plain copy lives on as an ordinary managed string; only the unmanaged BSTR is
            // freed in the finally block.
            IntPtr bstr = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(value);

            try
            {
                return System.Runtime.InteropServices.Marshal.PtrToStringBSTR(bstr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeBSTR(bstr);
            }
        }
    }
}
