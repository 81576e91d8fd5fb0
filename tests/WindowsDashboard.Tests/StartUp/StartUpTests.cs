using System.Linq;
using Microsoft.Win32;
using Prisarex.Registry.StartUp;
using Xunit;

namespace WindowsDashboard.Tests.StartUp
{
    public class StartUpTests
    {
        private const string Run = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// StartUpViewModel keys its rows on value name and RegistryHive and toggles a row through
        /// its StatusPath and DisplayKey: one name in HKLM and HKCU stays two entries, toggled apart.
        /// </summary>
        [Fact]
        public void OneNameInBothHives_GivesTwoEntries_ToggledApart()
        {
            var hives = new[] { RegistryHive.LocalMachine, RegistryHive.CurrentUser }
                .Select(h => RegistryKey.OpenBaseKey(h, RegistryView.Registry64)).ToArray();
            try
            {
                foreach (var hive in hives)
                    using (var key = hive.CreateSubKey(Run))
                        key.SetValue("h12.Both", @"C:\Tools\both.exe");

                var provider = new StartUpInfoProvider(System.Environment.MachineName, "64-bit");
                provider.Refresh();
                var rows = provider.Results.Where(r => r.DisplayName == "h12.Both").ToArray();
                Assert.Equal(new[] { "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE" }, rows.Select(r => r.RegistryHive).OrderBy(h => h));

                var user = rows.Single(r => r.RegistryHive == "HKEY_CURRENT_USER");
                StartUpOperation.ChangeEnabledState(user.StatusPath, user.DisplayName, false);
                provider.Refresh();
                var states = provider.Results.Where(r => r.DisplayName == "h12.Both").ToDictionary(r => r.RegistryHive, r => r.IsEnabled);
                Assert.False(states["HKEY_CURRENT_USER"]);
                Assert.True(states["HKEY_LOCAL_MACHINE"]);
            }
            finally
            {
                foreach (var hive in hives)
                {
                    using (var key = hive.OpenSubKey(Run, true))
                        key?.DeleteValue("h12.Both", false);
                    using (var key = hive.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\StartupApproved\Run", true))
                        key?.DeleteValue("h12.Both", false);
                }
            }
        }
    }
}
