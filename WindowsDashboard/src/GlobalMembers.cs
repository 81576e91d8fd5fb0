/*
 * Holds the state shared across the dashboard: temp paths, the current connection, process figures
 * and the shell view model. App creates one instance in its constructor and exposes it as
 * App.GlobalMembers; Bootstrapper fills in Dispatcher later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using WindowsDashboard.Controls.LimitedTaskScheduler;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Shell.Models;
using WindowsDashboard.Shell.ViewModels;
using Prisarex.Extensions.MVVM.Models;
using Prisarex.Models.OperatingSystem;

namespace WindowsDashboard
{
    public class GlobalMembers : ModelBase
    {
        public string ProfileTempPath { get; }
        public string TempImagePath { get; }

        public IOperatingSystemStaticInfo OperatingSystemStaticInfo { get; set; }

        public IWmiConnection CurrentConnection { get; set; }
        /// <summary>
        /// Null until Bootstrapper's constructor sets it, so readers such as App.WriteLog check it
        /// with the null-conditional operator.
        /// </summary>
        internal IShellViewModel Dispatcher { get; set; }
        internal TaskFactory TaskFactory { get; private set; }
        public bool IsConnected { get; set; }
        public bool IsAdmin { get; set; }
        public Guid SessionGuid { get; set; }
        public bool IsLocalMachine { get; set; }
        public string PreferredMachineName { get; set; }
        public string PreferredMachineIp { get; set; }
        public IProcessModel[] ProcessCollection { get; set; }
        public IProcessModel SelectedProcess { get; set; }
        public long ProcessUpdateSpeed { get; set; }
        public int LogicalProcessorCount { get; set; }
        public int NumberOfProcesses { get; set; }
        public int TotalHandles { get; set; }
        public int TotalThreads { get; set; }
        public IList<string> ExecutedTasks { get; set; }
        public double DpiX { get; set; }
        public double DpiY { get; set; }

        /// <summary>
        /// Main Constructor
        /// </summary>
        public GlobalMembers()
        {
            // Path.GetTempPath ends with a directory separator, so the folder name is appended
            // directly; App deletes this folder recursively on exit, which also removes
            // TempImagePath inside it.
            ProfileTempPath = $"{Path.GetTempPath()}AstronomyV3";
            TempImagePath = $"{ProfileTempPath}\\ImageAssets";
            // Starts empty rather than null.
            PreferredMachineName = "";
            TaskFactory = new TaskFactory(new LimitedTaskScheduler(4));
            ExecutedTasks = new List<string>();
        }
    }
}
