using System.IO;
using System.Linq;
using Microsoft.Win32;
using Prisarex.Registry.InstalledApps;
using Xunit;
using static Prisarex.Models.Enums;

namespace WindowsDashboard.Tests.InstalledApps
{
    /// <summary>
    /// Runs against the registry of this machine (Mono keeps it in files, key names lower-cased);
    /// every key written is removed again.
    /// </summary>
    public class InstalledApplicationReaderTests
    {
        private const string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
        private const string Uninstall32 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\";

        private static void Write(RegistryKey root, string path, params object[] nameValues)
        {
            using (var key = root.CreateSubKey(path))
                for (var i = 0; i < nameValues.Length; i += 2)
                    key.SetValue((string)nameValues[i], nameValues[i + 1]);
        }

        [Fact]
        public void Refresh_ReadsTheThreeUninstallKeys_WithAndWithoutSizeAndDate()
        {
            var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            var hkcu = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
            var folder = Path.Combine(Path.GetTempPath(), "h14-app");
            Directory.CreateDirectory(Path.Combine(folder, "bin"));
            File.WriteAllBytes(Path.Combine(folder, "bin", "a.dll"), new byte[3000]);
            try
            {
                Write(hklm, Uninstall + "{h14-64}", "DisplayName", "h14 Sixty", "Publisher", "Maker", "DisplayVersion", "2.1",
                    "EstimatedSize", 2048, "InstallDate", "20190307", "NoRemove", 1,
                    "UninstallString", "MsiExec.exe /I{h14-64}", "ModifyPath", "MsiExec.exe /X{h14-64}");
                Write(hklm, Uninstall32 + "h14old", "DisplayName", "h14 Old", "InstallLocation", folder);
                Write(hkcu, Uninstall + "h14user", "DisplayName", "h14 User", "EstimatedSize", 10, "InstallLocation", folder);
                // No DisplayName: no application.
                Write(hkcu, Uninstall + "h14hidden", "Publisher", "Maker");

                var provider = new InstalledApplicationInfoProvider("", "64-bit");
                provider.Refresh();
                var mine = provider.Results.Where(r => r.DisplayName.StartsWith("h14 ")).OrderBy(r => r.DisplayName).ToArray();

                Assert.Equal(new[] { "h14 Old", "h14 Sixty", "h14 User" }, mine.Select(r => r.DisplayName));
                Assert.Equal(new[] { ApplicationRegLocation.x86, ApplicationRegLocation.x64, ApplicationRegLocation.CurrentUser }, mine.Select(r => r.AppType).ToArray());
                var sixty = mine[1];
                Assert.Equal(Uninstall + "{h14-64}", sixty.Path);
                Assert.Equal("HKEY_LOCAL_MACHINE", sixty.RegistryHive);
                Assert.Equal(new[] { "Maker", "2.1", "2048", "20190307", "MsiExec.exe /I{h14-64}", "MsiExec.exe /X{h14-64}" },
                    new[] { sixty.Publisher, sixty.DisplayVersion, sixty.EstimatedSize, sixty.InstallDate, sixty.UninstallString, sixty.ModifyPath });
                Assert.True(sixty.NoRemove);
                Assert.False(sixty.NoModify);
                Assert.Equal(0, sixty.InstallLocationSize);

                // Without a size the install folder is measured; with one it is not.
                Assert.Null(mine[0].EstimatedSize);
                Assert.Null(mine[0].InstallDate);
                Assert.Equal(3000, mine[0].InstallLocationSize);
                Assert.Equal(0, mine[2].InstallLocationSize);

                // A 32-bit system has no Wow6432Node twin, and its HKLM entries are x86.
                var x86 = new InstalledApplicationInfoProvider("", "32-bit");
                x86.Refresh();
                Assert.DoesNotContain(x86.Results, r => r.DisplayName == "h14 Old");
                Assert.Equal(ApplicationRegLocation.x86, x86.Results.Single(r => r.DisplayName == "h14 Sixty").AppType);
            }
            finally
            {
                hklm.DeleteSubKeyTree(Uninstall + "{h14-64}", false);
                hklm.DeleteSubKeyTree(Uninstall32 + "h14old", false);
                hkcu.DeleteSubKeyTree(Uninstall + "h14user", false);
                hkcu.DeleteSubKeyTree(Uninstall + "h14hidden", false);
                Directory.Delete(folder, true);
            }
        }
    }
}
