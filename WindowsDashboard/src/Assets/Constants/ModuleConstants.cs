/*
 * Names the dashboard's modules and the groups they appear under. Each module has a …Name and
 * …Display pair, and several pairs differ, for example SystemInfo vs "System Information" and
 * Networking vs "Network Statistics". The two are therefore not interchangeable where text is
 * matched or shown.
 */
namespace WindowsDashboard.Assets.Constants
{
    public static class ModuleConstants
    {
        /// <summary>
        /// The value is "Start", not the word in the member's name, so any display of this group
        /// shows Start.
        /// </summary>
        public const string AdminGroup =                "Start";

        public const string InformationGroup =          "Information";
        
        public const string ManagementGroup =           "Management";

        public const string NetworkingGroup =           "Networking";
        
        public const string SoftwareGroup =             "Software";

        public const string ProcessPropertiesGroup =    "Process Properties";
        
        /// <summary>
        /// Connectivity is one of the pairs whose Name and Display hold the same text.
        /// </summary>
        public const string ConnectivityName =          "Connectivity";

        public const string ConnectivityDisplay =       "Connectivity";

        public const string ActivityLogName =           "ActivityLog";

        public const string ActivityLogDisplay =        "Activity Log";

        public const string SystemInfoName =            "SystemInfo";
        
        public const string SystemInfoDisplay =         "System Information";
        
        public const string EventsName =                "Events";
        
        public const string EventsDisplay =             "Events";
        
        /// <summary>
        /// The value is "Startup", with a lower-case u, unlike the member name StartUpName.
        /// </summary>
        public const string StartUpName =               "Startup";
        
        public const string StartUpDisplay =            "Startup";

        public const string ProcessesName =             "Processes";
        
        public const string ProcessesDisplay =          "Processes";
        
        public const string PerformanceName =           "Performance";
        
        public const string PerformanceDisplay =        "Performance";
        
        public const string ServicesName =              "Services";
        
        public const string ServicesDisplay =           "Services";
        
        /// <summary>
        /// NetworkingName has the same text as NetworkingGroup, so a string alone does not tell
        /// this module from that group.
        /// </summary>
        public const string NetworkingName =            "Networking";

        public const string NetworkingDisplay =         "Network Statistics";

        /// <summary>
        /// ConnectionsDisplay and ProcessConnectionsDisplay are both "Connections"; only the Name
        /// values tell these two modules apart.
        /// </summary>
        public const string ConnectionsName =           "Connections";

        public const string ConnectionsDisplay =        "Connections";

        public const string SessionsName =              "Sessions";

        public const string SessionsDisplay =           "Sessions";

        public const string InstalledAppsName =         "InstalledApps";

        public const string InstalledAppsDisplay =      "Installed Applications";

        /// <summary>
        /// The value "WindowsFeatures" differs from the member name OptionalFeatureName.
        /// </summary>
        public const string OptionalFeatureName =       "WindowsFeatures";

        public const string OptionalFeatureDisplay =    "Windows Features";

        public const string UpdatesName =               "Updates";

        public const string UpdatesDisplay =            "Updates";

        /// <summary>
        /// The process-level modules use names with spaces and short displays (Info, Threads,
        /// Modules, Connections). None of the top-level names contain spaces.
        /// </summary>
        public const string SingleProcessName =         "Process Info";

        public const string SingleProcessDisplay =      "Info";

        public const string ThreadName =                "Process Threads";

        public const string ThreadDisplay =             "Threads";

        public const string ProcessModuleName =         "Process Modules";

        public const string ProcessModuleDisplay =      "Modules";

        public const string ProcessConnectionsName =    "Process Connections";

        public const string ProcessConnectionsDisplay = "Connections";

        public const string AboutName =                 "About";

        public const string AboutDisplay =              "About";

        public const string SettingsName =              "Settings";

        public const string SettingsDisplay =           "Settings";

        public const string RegistrationName =          "Registration";

        public const string RegistrationDisplay =       "Registration";

        public const string ApplicationName =           "Applications";

        public const string ApplicationDisplay =        "Applications";
    }
}
