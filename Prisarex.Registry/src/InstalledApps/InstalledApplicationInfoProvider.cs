using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Prisarex.Models.InstalledApps;
using Prisarex.Registry.Base;
using static Prisarex.Models.Enums;

namespace Prisarex.Registry.InstalledApps
{
    /// <summary>
    /// The applications listed under the Uninstall keys: HKLM (and its 32-bit twin on a 64-bit
    /// system) and, on this machine, HKCU. A key without a DisplayName is no application and is
    /// left out.
    /// </summary>
    public class InstalledApplicationInfoProvider : IInstalledApplicationInfoProvider
    {
        private const string UninstallPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string Uninstall32Path = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";

        private readonly string _machineName;
        private readonly bool _is32Bit;

        /// <summary>
        /// architecture is the system's, "32-bit" or "64-bit".
        /// </summary>
        public InstalledApplicationInfoProvider(string machineName, string architecture)
        {
            _machineName = machineName;
            _is32Bit = architecture == "32-bit";
        }

        public IInstalledApplicationInfo[] Results { get; private set; } = new IInstalledApplicationInfo[0];

        public void Refresh()
        {
            var results = new List<IInstalledApplicationInfo>();
            var isLocal = RegistryOperation.IsLocal(_machineName);
            Read(results, RegistryHive.LocalMachine, UninstallPath, _is32Bit ? ApplicationRegLocation.x86 : ApplicationRegLocation.x64, isLocal);
            if (!_is32Bit)
                Read(results, RegistryHive.LocalMachine, Uninstall32Path, ApplicationRegLocation.x86, isLocal);
            // A remote registry serves no current user.
            if (isLocal)
                Read(results, RegistryHive.CurrentUser, UninstallPath, ApplicationRegLocation.CurrentUser, true);
            Results = results.ToArray();
        }

        /// <summary>
        /// Path is the entry's key under its hive; EstimatedSize (KB) and InstallDate stay the raw
        /// text. Without an EstimatedSize, InstallLocationSize holds the bytes of the install
        /// folder when it is on this machine.
        /// </summary>
        private void Read(List<IInstalledApplicationInfo> results, RegistryHive hive, string path, ApplicationRegLocation appType, bool isLocal)
        {
            using (var root = RegistryOperation.OpenBaseKey(hive, _machineName))
            using (var uninstall = root.OpenSubKey(path))
            {
                if (uninstall == null)
                    return;
                foreach (var name in uninstall.GetSubKeyNames())
                {
                    using (var key = uninstall.OpenSubKey(name))
                    {
                        var displayName = key?.GetValue("DisplayName")?.ToString();
                        if (string.IsNullOrEmpty(displayName))
                            continue;

                        var info = new InstalledApplicationInfo
                        {
                            Path = path + "\\" + name,
                            RegistryHive = root.Name,
                            AppType = appType,
                            DisplayName = displayName,
                            DisplayIcon = Text(key, "DisplayIcon"),
                            Comments = Text(key, "Comments"),
                            Contact = Text(key, "Contact"),
                            DisplayVersion = Text(key, "DisplayVersion"),
                            EstimatedSize = Text(key, "EstimatedSize"),
                            HelpLink = Text(key, "HelpLink"),
                            HelpTelephone = Text(key, "HelpTelephone"),
                            InstallDate = Text(key, "InstallDate"),
                            InstallLocation = Text(key, "InstallLocation"),
                            InstallSource = Text(key, "InstallSource"),
                            Language = Text(key, "Language"),
                            ModifyPath = Text(key, "ModifyPath"),
                            NoModify = Text(key, "NoModify") == "1",
                            NoRepair = Text(key, "NoRepair") == "1",
                            NoRemove = Text(key, "NoRemove") == "1",
                            Publisher = Text(key, "Publisher"),
                            UninstallString = Text(key, "UninstallString"),
                            URLInfoAbout = Text(key, "URLInfoAbout"),
                            URLUpdateInfo = Text(key, "URLUpdateInfo")
                        };
                        if (isLocal && string.IsNullOrEmpty(info.EstimatedSize))
                            info.InstallLocationSize = GetFolderSize(info.InstallLocation);
                        results.Add(info);
                    }
                }
            }
        }

        private static string Text(RegistryKey key, string name)
        {
            return key.GetValue(name)?.ToString();
        }

        /// <summary>
        /// 0 for a missing folder; folders that cannot be read are skipped.
        /// </summary>
        private static long GetFolderSize(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder.Trim('"')))
                return 0;

            long size = 0;
            var pending = new Stack<DirectoryInfo>();
            pending.Push(new DirectoryInfo(folder.Trim('"')));
            while (pending.Count > 0)
            {
                var dir = pending.Pop();
                try
                {
                    foreach (var file in dir.GetFiles())
                        size += file.Length;
                    // Junctions are not followed, so a loop of them cannot hold the walk.
                    foreach (var sub in dir.GetDirectories())
                        if ((sub.Attributes & FileAttributes.ReparsePoint) == 0)
                            pending.Push(sub);
                }
                catch (IOException) { }
                catch (System.UnauthorizedAccessException) { }
            }
            return size;
        }
    }
}
