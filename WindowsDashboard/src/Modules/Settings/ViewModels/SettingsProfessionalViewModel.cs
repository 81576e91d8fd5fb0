using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using Microsoft.Win32;
using Prisarex.Extensions.MVVM.Models;
using WindowsDashboard.Assets.Constants;
using WindowsDashboard.Modules.Settings.Commands;

namespace WindowsDashboard.Modules.Settings.ViewModels
{
    /// <summary>
    /// Installs the dashboard in place of the task manager on this machine: the Image File
    /// Execution Options Debugger value of taskmgr.exe names TaskManager.Initializer.exe beside
    /// the dashboard, and a Run value starts the dashboard in task manager mode at logon (under
    /// Wow6432Node on a 64-bit system). Both are in HKLM, so a change needs admin rights.
    /// </summary>
    public class SettingsProfessionalViewModel : ModelBase, ISettingsProfessionalViewModel
    {
        private const string Description = "Replaces the Windows Task Manager (Ctrl+Shift+Esc) with the dashboard in task manager mode.";
        private const string AdminNeeded = "Installing and uninstalling need Administrative permissions: run the dashboard in Admin Mode.";
        private string _taskManagerMessage = Description;
        private string _installedCaption;
        private bool _isTaskManagerInstalled;

        public SettingsProfessionalViewModel()
        {
            ProfessionalCommand = new ProfessionalCommand(this);
            Update();
        }

        public ProfessionalCommand ProfessionalCommand { get; }

        public string TaskManagerMessage
        {
            get { return _taskManagerMessage; }
            set { NotifyOfChange(value, ref _taskManagerMessage); }
        }

        public string InstalledCaption
        {
            get { return _installedCaption; }
            set { NotifyOfChange(value, ref _installedCaption); }
        }

        public bool IsTaskManagerMode => App.GlobalMembers.Dispatcher.IsTaskManagerMode;

        public bool IsTaskManagerInstalled
        {
            get { return _isTaskManagerInstalled; }
            private set { NotifyOfChange(value, ref _isTaskManagerInstalled); }
        }

        private static string RunPath => Environment.Is64BitOperatingSystem ? GeneralConstants.TaskManagerInstallPath64 : GeneralConstants.TaskManagerInstallPath;

        public void InstallTaskManager()
        {
            var exe = Process.GetCurrentProcess().MainModule.FileName;
            Change(hklm =>
            {
                using (var key = hklm.CreateSubKey(GeneralConstants.TaskManagerRegOverridePath))
                    key.SetValue(GeneralConstants.TaskManagerDebuggerKey, $"\"{Path.Combine(Path.GetDirectoryName(exe), GeneralConstants.TaskManagerDebuggerExe)}\"");
                using (var key = hklm.CreateSubKey(RunPath))
                    key.SetValue(GeneralConstants.TaskManagerInstallKey, $"\"{exe}\" {GeneralConstants.TaskManagerParameter}");
            });
        }

        /// <summary>
        /// Removes the two values; other options of taskmgr.exe stay.
        /// </summary>
        public void UninstallTaskManager()
        {
            Change(hklm =>
            {
                using (var key = hklm.OpenSubKey(GeneralConstants.TaskManagerRegOverridePath, true))
                    key?.DeleteValue(GeneralConstants.TaskManagerDebuggerKey, false);
                using (var key = hklm.OpenSubKey(RunPath, true))
                    key?.DeleteValue(GeneralConstants.TaskManagerInstallKey, false);
            });
        }

        /// <summary>
        /// Installed while the Debugger value names TaskManager.Initializer.exe.
        /// </summary>
        public void Update()
        {
            using (var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (var key = hklm.OpenSubKey(GeneralConstants.TaskManagerRegOverridePath))
            {
                var debugger = key?.GetValue(GeneralConstants.TaskManagerDebuggerKey) as string;
                IsTaskManagerInstalled = debugger?.IndexOf(GeneralConstants.TaskManagerDebuggerExe, StringComparison.OrdinalIgnoreCase) >= 0;
            }
            InstalledCaption = IsTaskManagerInstalled ? "Installed" : "Not installed";
        }

        private void Change(Action<RegistryKey> change)
        {
            try
            {
                using (var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                    change(hklm);
                TaskManagerMessage = Description;
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is SecurityException)
            {
                TaskManagerMessage = AdminNeeded;
            }
            Update();
        }
    }
}
