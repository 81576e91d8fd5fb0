using System.Collections.Generic;
using Microsoft.Win32;
using Prisarex.Models.StartUp;
using Prisarex.Registry.Base;
using static Prisarex.Models.Enums;

namespace Prisarex.Registry.StartUp
{
    /// <summary>
    /// The programs started at logon from the Run keys: HKLM (and its 32-bit twin on a 64-bit
    /// system) and, on this machine, HKCU. Each is enabled unless its StartupApproved value says
    /// otherwise.
    /// </summary>
    public class StartUpInfoProvider : IStartUpInfoProvider
    {
        private const string RunPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        private const string Run32Path = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Run";
        private const string ApprovedPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\StartupApproved\";

        private readonly string _machineName;
        private readonly bool _is32Bit;

        /// <summary>
        /// architecture is the system's, "32-bit" or "64-bit".
        /// </summary>
        public StartUpInfoProvider(string machineName, string architecture)
        {
            _machineName = machineName;
            _is32Bit = architecture == "32-bit";
        }

        public IStartUpInfo[] Results { get; private set; } = new IStartUpInfo[0];

        public void Refresh()
        {
            var results = new List<IStartUpInfo>();
            Read(results, RegistryHive.LocalMachine, RunPath, "Run", _is32Bit ? ApplicationRegLocation.x86 : ApplicationRegLocation.x64);
            if (!_is32Bit)
                Read(results, RegistryHive.LocalMachine, Run32Path, "Run32", ApplicationRegLocation.x86);
            // A remote registry serves no current user.
            if (RegistryOperation.IsLocal(_machineName))
                Read(results, RegistryHive.CurrentUser, RunPath, "Run", ApplicationRegLocation.CurrentUser);
            Results = results.ToArray();
        }

        /// <summary>
        /// StatusPath starts with the hive's name, e.g. HKEY_CURRENT_USER\SOFTWARE\...\Run.
        /// </summary>
        private void Read(List<IStartUpInfo> results, RegistryHive hive, string path, string approvedKey, ApplicationRegLocation appType)
        {
            using (var root = RegistryOperation.OpenBaseKey(hive, _machineName))
            using (var run = root.OpenSubKey(path))
            using (var approved = root.OpenSubKey(ApprovedPath + approvedKey))
            {
                if (run == null)
                    return;
                foreach (var name in run.GetValueNames())
                {
                    results.Add(new StartUpInfo
                    {
                        DisplayName = name,
                        ExePath = run.GetValue(name)?.ToString(),
                        Path = path,
                        RegistryHive = root.Name,
                        AppType = appType,
                        StatusPath = root.Name + "\\" + ApprovedPath + approvedKey,
                        IsEnabled = StartUpOperation.IsEnabled(approved?.GetValue(name) as byte[])
                    });
                }
            }
        }
    }
}
