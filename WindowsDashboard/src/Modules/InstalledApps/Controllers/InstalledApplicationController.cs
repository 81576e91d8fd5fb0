using System.Diagnostics;
using System.IO;
using System.Linq;
using WindowsDashboard.Helpers;
using WindowsDashboard.Modules.Base.Controllers;

namespace WindowsDashboard.Modules.InstalledApps.Controllers
{
    /// <summary>
    /// Icons and commands of the installed applications.
    /// </summary>
    public static class InstalledApplicationController
    {
        /// <summary>
        /// The icon saved in tempImagePath of the first of these files that exists: DisplayIcon
        /// ("path,index"), the first .ico (else .exe) in the installer folder, the first .exe in
        /// the install location, the program of the uninstall string; "" when none does.
        /// </summary>
        public static string GetIcon(string tempImagePath, string displayIcon, string installerFolder, string installLocation, string uninstallString)
        {
            var files = new[]
            {
                GeneralController.GetFilePathFromExecutionString(displayIcon),
                FirstFile(installerFolder, "*.ico") ?? FirstFile(installerFolder, "*.exe"),
                FirstFile(installLocation, "*.exe"),
                GeneralController.GetFilePathFromExecutionString(uninstallString)
            };
            var file = files.FirstOrDefault(f => !string.IsNullOrEmpty(f) && File.Exists(f));
            return file == null ? "" : IconHelper.GetIcon(tempImagePath, file);
        }

        /// <summary>
        /// Starts a command line whose quotes may have been stripped, such as
        /// "c:\program files\app\uninst.exe /s": the program ends at the first ".exe".
        /// </summary>
        public static void Launch(string commandLine)
        {
            var split = SplitCommandLine(commandLine);
            Process.Start(new ProcessStartInfo(split[0], split[1]) { UseShellExecute = true });
        }

        /// <summary>
        /// Program and arguments; a line without ".exe" is all program.
        /// </summary>
        public static string[] SplitCommandLine(string commandLine)
        {
            var line = commandLine.Trim().Replace("\"", "");
            var end = line.IndexOf(".exe", System.StringComparison.OrdinalIgnoreCase);
            return end < 0
                ? new[] { line, "" }
                : new[] { line.Substring(0, end + 4), line.Substring(end + 4).Trim() };
        }

        private static string FirstFile(string folder, string pattern)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder.Trim('"')))
                return null;
            try
            {
                return Directory.EnumerateFiles(folder.Trim('"'), pattern).FirstOrDefault();
            }
            catch (System.UnauthorizedAccessException)
            {
                return null;
            }
        }
    }
}
