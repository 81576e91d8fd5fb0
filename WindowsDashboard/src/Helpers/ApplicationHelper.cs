using System;
using System.IO;
using WindowsDashboard.Assets.Constants;

namespace WindowsDashboard.Helpers
{
    public static class ApplicationHelper
    {
        /// <summary>
        /// Per-user folder for the settings file; SettingsProvider creates it on the first save.
        /// </summary>
        public static string GetApplicationStoragePath()
            => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), VersionConstants.ApplicationTitle);
    }
}
