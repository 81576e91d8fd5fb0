/*
 * Gathers app-wide constants and, in a second namespace, the Enums class whose nested enums name
 * states, views and choices across the dashboard. The System.ComponentModel import serves the
 * Description attributes, which give several enums a display text that differs from the member
 * name. Where an enum sets explicit values, such as process priorities or update speeds, the
 * number itself carries meaning. Elsewhere, members get ordinals from zero in declaration order,
 * so inserting or reordering members changes their numbers.
 */
using System.ComponentModel;

namespace WindowsDashboard.Assets.Constants
{
    public static class GeneralConstants
    {
        public const string NoneText = "(none)";
        public const string NoneText2 = "-";
        public const string Loading = "Loading...";
        public const string Unknown = "{Unknown}";
        public const int DefaultValue = -1;
        public const string LocalOnlyParameter = "local";
        public const string TaskManagerParameter = "taskmgr";
        /// <summary>
        /// MM and dd are zero-padded month and day, hh is the 12-hour hour paired with the tt AM/PM
        /// designator, and zzz is the UTC offset in hours and minutes. For example, 14:05:09 at
        /// UTC+1 prints its time part as 02:05:09 PM +01:00. The slashes and colons are replaced by
        /// the current culture's separators.
        /// </summary>
        public const string DefaultDateTimeFormat = "MM/dd/yyyy hh:mm:ss tt zzz";
        /// <summary>
        /// Groups thousands with the culture's separator and shows no decimals, so any fraction is
        /// rounded away. For example, 1234567 prints as 1,234,567, and 0 prints as 0 because the
        /// last placeholder is a 0.
        /// </summary>
        public const string DefaultCommaFormat = "#,##0";
        /// <summary>
        /// DoubleRowHeight is 56, not twice 32, so it is its own value and is not derived from
        /// DefaultRowHeight.
        /// </summary>
        public const double DefaultRowHeight = 32;
        public const double DoubleRowHeight = 56;
        /// <summary>
        /// Exported fields are separated by a pipe; free text that may hold one is put in quotes
        /// (ModuleViewModelBase.ExportField), so it stays one column.
        /// </summary>
        public const char ExportDelimiter = '|';
        /// <summary>
        /// The escaped quotes keep the option name quoted in the message, and \n\n puts a blank
        /// line before the note.
        /// </summary>
        public const string AdminMode = "\"Run in Admin Mode\" for advanced control and visibility of processes and services.\n\nNote: This will require Administrative permissions.";
        /// <summary>
        /// Verbatim strings keep backslashes literal. InstallerPath is absolute, while TempPath has
        /// no drive and ends in a backslash, so it has to be joined to a root before it names a
        /// real folder.
        /// </summary>
        public const string InstallerPath = @"C:\Windows\Installer";
        public const string TempPath = @"Windows\Temp\";
        public const string NetstatFileName = "astronomy-netstat-temp.txt";
        public const string ActivityLogFileName = "Dashboard_Activities.log";
        public const string ExceptionLogFileName = "Dashboard_Exceptions.log";
        public const string LogConfigFileName = "log4net.config";
        /// <summary>
        /// TaskManagerRegOverridePath repeats this base path plus a backslash and TaskManagerKey,
        /// spelled out in full. Changing either one without the other makes them disagree.
        /// </summary>
        public const string TaskManagerRegOverrideBasePath = @"Software\Microsoft\Windows NT\CurrentVersion\Image File Execution Options";
        /// <summary>
        /// Unlike the surrounding members, these three are static fields rather than const, so
        /// callers read them at run time instead of compiling their values in.
        /// </summary>
        public static string TaskManagerInstallPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// The same Run key under Wow6432Node, the registry view that 32-bit programs see on 64-bit
        /// Windows.
        /// </summary>
        public static string TaskManagerInstallPath64 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Run";
        public static string TaskManagerInstallKey = "DashboardTaskManager";
        public const string TaskManagerKey = "taskmgr.exe";
        /// <summary>
        /// Debugger is a value name under an Image File Execution Options key. When it is set,
        /// Windows starts the program named in it in place of the executable the key is named
        /// after.
        /// </summary>
        public const string TaskManagerDebuggerKey = "Debugger";
        public const string TaskManagerRegOverridePath = @"Software\Microsoft\Windows NT\CurrentVersion\Image File Execution Options\taskmgr.exe";
        public const string TaskManagerDebuggerExe = "TaskManager.Initializer.exe";
        public const string TaskManagerConsoleFileName = "TaskManager.Dispatcher.exe";
        public const string TaskManagerActionInstall = "Install";
        public const string TaskManagerActionUninstall = "Uninstall";
        public const string DefaultStartUpPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\StartupApproved\Run";
        public const string HelpFile = "AstronomyV3.chm";
        /// <summary>
        /// This has the form of a manifest resource name: namespace, folder path joined by dots,
        /// then the file name. Moving or renaming the .chm in the project changes the name it must
        /// match.
        /// </summary>
        public const string HelpFilePath = "WindowsDashboard.Assets.Help.AstronomyV3.chm";
        /// <summary>
        /// A .NET tick is 100 ns, so one second is 10,000,000 ticks. Dividing a tick count by this
        /// gives seconds; for example, 25,000,000 ticks is 2.5 s.
        /// </summary>
        public const long TicksPerSecond = 10000000;
        public const int PingThreshold = 30;
        /// <summary>
        /// Both application keys are braced GUID strings, so any text comparison against them
        /// includes the braces and letter case.
        /// </summary>
        public const string StandardApplicationKey = "{FAFA3789-3648-4F29-9DC3-8A04BC52533C}";
        public const string TaskManagerApplicationKey = "{AE525717-CF46-4DD2-9A86-7724FA681925}";
        public const string RestartRequirement = "* This change will require you to restart Dashboard.";
    }
}

namespace WindowsDashboard
{
    /// <summary>
    /// Has no members of its own; it only groups the nested enums, which are referenced as
    /// Enums.ConnectionState and so on.
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// The members are lower case, so ToString() yields "x86" and "x64", the same text as
        /// ProcessConstants.Platform32 and Platform64.
        /// </summary>
        public enum ApplicationRegLocation
        {
            x86,

            x64,
        }

        /// <summary>
        /// Disabled is ordinal 0, so an unassigned ConnectionState field starts as Disabled.
        /// </summary>
        public enum ConnectionState
        {
            Disabled,

            Closed,

            Open,
        }

        /// <summary>
        /// NotConnected is 0 and therefore the default value.
        /// </summary>
        public enum ConnectionView
        {
            NotConnected,

            Connected,
        }

        /// <summary>
        /// The ordinals run from 0 (StandaloneWorkstation) to 5 (PrimaryDomainController) in the
        /// order listed. The Description attributes supply spaced display texts.
        /// </summary>
        public enum DomainRole
        {
            [Description("Standalone Workstation")]
            StandaloneWorkstation, 

            [Description("Member Workstation")]
            MemberWorkstation,

            [Description("Standalone Server")]
            StandaloneServer,

            [Description("Member Server")]
            MemberServer,

            [Description("Backup Domain Controller")]
            BackupDomainController,

            [Description("Primary Domain Controller")]
            PrimaryDomainController,
        }

        public enum DriveGroups
        {
            HardDrives,

            RemovableDevices,

            NetworkLocations
        }

        /// <summary>
        /// None is 0, so a default DriveTypes value reads as None.
        /// </summary>
        public enum DriveTypes
        {
            None,

            CdRom,

            System,

            Disk
        }

        public enum EventSupportLink
        {
            MicrosoftSupport,

            MicrosoftTechnet,

            EventIDNet
        }

        /// <summary>
        /// Info is 0 and Unknown is 5. The Description attribute gives the full word, such as
        /// "Information" for Info and "Warning" for Warn.
        /// </summary>
        public enum EventTypes
        {
            [Description("Information")]
            Info,

            [Description("Warning")]
            Warn,
        
            [Description("Error")]
            Error,

            [Description("Critical")]
            Critical,

            [Description("Audit")]
            Audit,

            [Description("Unknown")]
            Unknown
        }

        /// <summary>
        /// Unknown is pinned at -1, which makes All 0 and shifts the rest up by one.
        /// EventsView.Info is therefore 1 while EventTypes.Info is 0, so a plain numeric cast
        /// between the two enums lands one member off.
        /// </summary>
        public enum EventsView
        {
            Unknown = -1,

            All,

            Info,

            Warn,

            Error,

            Critical,

            Audit
        }

        /// <summary>
        /// The numbers are Windows base priority levels, and each Description repeats its number. A
        /// cast from an int picks the member with that value: 8 becomes Normal, while an unlisted
        /// number such as 9 yields an unnamed value with no Description.
        /// </summary>
        public enum GetProcessPriority
        {
            [Description("Realtime (24)")]
            Realtime = 24,

            [Description("High (13)")]
            High = 13,

            [Description("Above Normal (10)")]
            AboveNormal = 10,

            [Description("Normal (8)")]
            Normal = 8,

            [Description("Below Normal (6)")]
            BelowNormal = 6,

            [Description("Low (4)")]
            Low = 4,

            [Description("None (0)")]
            None = 0
        }

        /// <summary>
        /// The ordinals run from 0 to 12 in the order shown. Connected is 2 and
        /// AuthenticationSucceeded is 9, the same numbers held by
        /// NetworkingConstants.NetworkConnectionStatusEnabled and
        /// NetworkConnectionStatusAuthenticated.
        /// </summary>
        public enum NetworkStatus
        {
            Disconnected,

            Connecting,

            Connected,

            Disconnecting,

            HardwareNotPresent,

            HardwareDisabled,

            HardwareMalfunction,

            MediaDisconnected,

            Authenticating,

            AuthenticationSucceeded,

            AuthenticationFailed,

            InvalidAddress,

            CredentialsRequired
        }

        /// <summary>
        /// The ordinals climb from None (0) to VeryHigh (5), so numeric comparisons order the
        /// members by level.
        /// </summary>
        public enum ProcessorUsage
        {
            None,

            VeryLow,

            Low,

            Medium,

            High,

            VeryHigh
        }

        public enum ServiceActions
        {
            Start,

            Stop,

            Pause,

            Resume,

            Restart
        }

        /// <summary>
        /// Stopped through Paused take ordinals 0 to 6, and Disabled is 7.
        /// </summary>
        public enum ServiceStates
        {
            Stopped,

            StartPending,

            StopPending,

            Running,

            ContinuePending,

            PausePending,

            Paused,

            Disabled
        }

        /// <summary>
        /// NetworkingConstants holds one Tcp… description string for every member here except
        /// Unknown.
        /// </summary>
        public enum TCPState
        {
            Established,

            FinWait1,

            FinWait2,

            LastAck,

            Listen,

            SynReceived,

            SynSend,

            TimedWait,

            CloseWait,

            Closed,

            Unknown
        }

        /// <summary>
        /// Nine views with ordinals 0 to 8; the trailing comma after Updates adds no member.
        /// </summary>
        public enum TabViews
        {
            SystemInfo,

            Processes,

            Performance,

            NetworkPerformance,

            Connections,

            Services,

            Sessions,

            Events,

            Updates,
        }
        
        /// <summary>
        /// Shares member names and order with ThreadStateType, so the same ordinal picks a state's
        /// label there and its explanation here.
        /// </summary>
        public enum ThreadStateTooltipType
        {
            [Description("Thread is started.")]
            Started,

            [Description("Waiting for a processor because none are free.")]
            Waiting,

            [Description("Using a processor.")]
            Processor,

            [Description("About to use a processor.")]
            PreProcessor,

            [Description("Thread has been ended.")]
            Ended,

            [Description("Not ready for a processor because the thread is waiting for a peripheral operation to complete or a resource to become free.")]
            NotReady,

            [Description("Waiting for a resource to execute, such as waiting for the thread's execution stack to be paged in from disk.")]
            WaitingForResource,

            [Description("State of the thread cannot be determined by the system.")]
            UndeterminedState,
        }

        /// <summary>
        /// The Description texts Initialized, Ready, Running, Standby, Terminated, Wait, Transition
        /// and Unknown follow the order of System.Diagnostics.ThreadState (0 to 7). For example,
        /// NotReady (5) displays as "Wait".
        /// </summary>
        public enum ThreadStateType
        {
            [Description("Initialized")]
            Started,

            [Description("Ready")]
            Waiting,

            [Description("Running")]
            Processor,

            [Description("Standby")]
            PreProcessor,

            [Description("Terminated")]
            Ended,

            [Description("Wait")]
            NotReady,

            [Description("Transition")]
            WaitingForResource,

            [Description("Unknown")]
            UndeterminedState,
        }

        /// <summary>
        /// The value is an interval in milliseconds, as OneSecond = 1000 shows, and Paused is 0.
        /// </summary>
        public enum UpdateSpeedType
        {
            Paused = 0,

            OneSecond = 1000,

            TwoSeconds = 2000,

            ThreeSeconds = 3000,

            FourSeconds = 4000,

            FiveSeconds = 5000,
        }

        public enum ViewGroup
        {
            System,

            Networking,

            Information,
        }
    }
}
