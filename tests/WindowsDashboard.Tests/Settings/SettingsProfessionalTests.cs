using System;
using Microsoft.Win32;
using WindowsDashboard.Assets.Constants;
using WindowsDashboard.Modules.Settings.ViewModels;
using Xunit;

namespace WindowsDashboard.Tests.Settings
{
    /// <summary>
    /// Runs against the registry of this machine (Mono keeps it in files); the values are removed
    /// again.
    /// </summary>
    public class SettingsProfessionalTests
    {
        [Fact]
        public void InstallAndUninstall_WriteAndRemoveTheDebuggerAndRunValues_AndKeepOtherOptions()
        {
            var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            var run = Environment.Is64BitOperatingSystem ? GeneralConstants.TaskManagerInstallPath64 : GeneralConstants.TaskManagerInstallPath;
            try
            {
                var vm = new SettingsProfessionalViewModel();
                Assert.False(vm.IsTaskManagerInstalled);

                vm.InstallTaskManager();
                Assert.True(vm.IsTaskManagerInstalled);
                Assert.Equal("Installed", vm.InstalledCaption);
                using (var ifeo = hklm.OpenSubKey(GeneralConstants.TaskManagerRegOverridePath, true))
                {
                    Assert.EndsWith("TaskManager.Initializer.exe\"", (string)ifeo.GetValue("Debugger"));
                    ifeo.SetValue("GlobalFlag", 2);
                }
                using (var key = hklm.OpenSubKey(run))
                    Assert.EndsWith("\" taskmgr", (string)key.GetValue("DashboardTaskManager"));

                // A new page reads the state back from the registry.
                Assert.True(new SettingsProfessionalViewModel().IsTaskManagerInstalled);

                vm.UninstallTaskManager();
                Assert.False(vm.IsTaskManagerInstalled);
                Assert.Equal("Not installed", vm.InstalledCaption);
                using (var ifeo = hklm.OpenSubKey(GeneralConstants.TaskManagerRegOverridePath))
                {
                    Assert.Null(ifeo.GetValue("Debugger"));
                    Assert.Equal(2, ifeo.GetValue("GlobalFlag"));
                }
                using (var key = hklm.OpenSubKey(run))
                    Assert.Null(key.GetValue("DashboardTaskManager"));
            }
            finally
            {
                using (var ifeo = hklm.OpenSubKey(GeneralConstants.TaskManagerRegOverridePath, true))
                {
                    ifeo?.DeleteValue("Debugger", false);
                    ifeo?.DeleteValue("GlobalFlag", false);
                }
                using (var key = hklm.OpenSubKey(run, true))
                    key?.DeleteValue("DashboardTaskManager", false);
            }
        }
    }
}
