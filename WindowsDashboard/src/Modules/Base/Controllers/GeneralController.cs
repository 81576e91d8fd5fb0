using System.Diagnostics;
using System.Linq;

namespace WindowsDashboard.Modules.Base.Controllers
{
    /// <summary>
    /// Provides general helper methods that might be needed throughout the whole application
    /// </summary>
    public static class GeneralController
    {
        #region Methods

        /// <summary>
        /// Cleans the raw path string from a program execution command
        /// </summary>
        /// <returns>The path which points to the location of the main execution file.</returns>
        /// <param name="path">the raw path from the execution command, but without its parameters</param>
        public static string GetFilePathFromExecutionString(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }

            // Lower-casing happens before the forbidden prefixes are removed, because the prefixes
            // are stored in lower case; the returned path is therefore lower case too.
            string command  = path.ToLower().Trim();
            string filePath = ForbiddenPaths.Aggregate(command, (a,  b) => a.Replace(b, ""));
            // Cuts at a closing quote followed by a space, e.g. "\"c:\\a b\\x.exe\" -run" gives
            // "\"c:\\a b\\x.exe", whose remaining quote is stripped below.
            filePath = filePath.Split(new[] { "\" " }, System.StringSplitOptions.None).First().Trim();
            filePath = filePath.Split(new[] { ',' }).First().Trim();
            // Any slash ends the path, so paths written with forward slashes are cut at the first
            // one.
            filePath = filePath.Split(new[] { '/' }).First().Trim();
            filePath = filePath.Split(new[] { ';' }).First().Trim();
            filePath = filePath.Replace("\"", "");

            return filePath;
        }

        public static string GetFileDescription(string path)
        {
            // "N/A" is returned only when the file is missing; other exceptions propagate, and a
            // file without version data can yield null.
            string description = "N/A";

            try
            {
                description = FileVersionInfo.GetVersionInfo(path).FileDescription;
            }
            catch (System.IO.FileNotFoundException)
            {
            }            

            return description;
        }

        public static string GetFilePublisher(string path)
        {
            string publisher = "N/A";

            try
            {
                publisher = FileVersionInfo.GetVersionInfo(path).CompanyName;
            }
            catch (System.IO.FileNotFoundException)
            {
            }

            return publisher;
        }

        #endregion

        #region Static Properties

        /// <summary>
        /// Kept in lower case and quoted so it matches the lower-cased command text exactly.
        /// </summary>
        private static readonly string[] ForbiddenPaths = { "\"c:\\windows\\system32\\rundll32.exe\"" };

        #endregion
    }
}
