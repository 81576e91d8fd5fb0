using System.Linq;
using Microsoft.Win32;
using Prisarex.Registry.Base;
using Prisarex.Registry.StartUp;
using Xunit;
using static Prisarex.Models.Enums;

namespace WindowsDashboard.Tests.Libraries
{
    /// <summary>
    /// Runs against the registry of this machine (Mono keeps it in files); every value written is
    /// removed again.
    /// </summary>
    public class RegistryTests
    {
        private const string Run = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        private const string Run32 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Run";
        private const string Approved = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\StartupApproved\";
        private const string Digits = "BCDFGHJKMPQRTVWXY2346789";

        private static void Write(RegistryKey root, string path, string name, object value)
        {
            using (var key = root.CreateSubKey(path))
                key.SetValue(name, value);
        }

        private static void Delete(RegistryKey root, string path, string name)
        {
            using (var key = root.OpenSubKey(path, true))
                key?.DeleteValue(name, false);
        }

        [Fact]
        public void StartUp_ListsRunEntriesWithTheirState_AndChangeEnabledStateTogglesOne()
        {
            var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            var hkcu = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
            try
            {
                Write(hklm, Run, "h5.Machine", @"C:\Tools\machine.exe /quiet");
                Write(hklm, Run32, "h5.Machine32", @"C:\Tools\old.exe");
                Write(hklm, Approved + "Run32", "h5.Machine32", new byte[] { 3, 0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8 });
                Write(hkcu, Run, "h5.User", @"C:\Users\ann\chat.exe");
                Write(hkcu, Approved + "Run", "h5.User", new byte[12] { 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 });

                var provider = new StartUpInfoProvider("", "64-bit");
                provider.Refresh();
                var mine = provider.Results.Where(r => r.DisplayName.StartsWith("h5.")).OrderBy(r => r.DisplayName).ToArray();

                Assert.Equal(new[] { "h5.Machine", "h5.Machine32", "h5.User" }, mine.Select(r => r.DisplayName));
                Assert.Equal(new[] { true, false, true }, mine.Select(r => r.IsEnabled));
                Assert.Equal(new[] { ApplicationRegLocation.x64, ApplicationRegLocation.x86, ApplicationRegLocation.CurrentUser }, mine.Select(r => r.AppType).ToArray());
                Assert.Equal(@"C:\Tools\machine.exe /quiet", mine[0].ExePath);
                Assert.Equal(@"HKEY_CURRENT_USER\" + Approved + "Run", mine[2].StatusPath);

                // The page toggles with the row's StatusPath and its DisplayKey (the value name).
                StartUpOperation.ChangeEnabledState(mine[2].StatusPath, "h5.User", false);
                provider.Refresh();
                Assert.False(provider.Results.Single(r => r.DisplayName == "h5.User").IsEnabled);
                StartUpOperation.ChangeEnabledState(mine[1].StatusPath, "h5.Machine32", true);
                StartUpOperation.ChangeEnabledState(mine[2].StatusPath, "h5.User", true);
                provider.Refresh();
                Assert.True(provider.Results.Where(r => r.DisplayName.StartsWith("h5.")).All(r => r.IsEnabled));

                // A 32-bit system has no Wow6432Node twin, and its HKLM entries are x86.
                var x86 = new StartUpInfoProvider("", "32-bit");
                x86.Refresh();
                Assert.DoesNotContain(x86.Results, r => r.DisplayName == "h5.Machine32");
                Assert.Equal(ApplicationRegLocation.x86, x86.Results.Single(r => r.DisplayName == "h5.Machine").AppType);

                // One name in both hives stays two entries, toggled apart.
                Write(hklm, Run, "h5.User", @"C:\Tools\chat.exe");
                StartUpOperation.ChangeEnabledState(mine[2].StatusPath, "h5.User", false);
                provider.Refresh();
                Assert.Equal(new[] { false, true }, provider.Results.Where(r => r.DisplayName == "h5.User").OrderBy(r => r.RegistryHive).Select(r => r.IsEnabled));
            }
            finally
            {
                Delete(hklm, Run, "h5.Machine");
                Delete(hklm, Run32, "h5.Machine32");
                Delete(hklm, Approved + "Run32", "h5.Machine32");
                Delete(hkcu, Run, "h5.User");
                Delete(hklm, Run, "h5.User");
                Delete(hkcu, Approved + "Run", "h5.User");
            }
        }

        /// <summary>
        /// A DigitalProductId holding key: 25 base-24 digits in bytes 52-66, little-endian; a key
        /// with an N is stored in the Windows 8 form.
        /// </summary>
        private static byte[] ProductId(string key)
        {
            var k = key.Replace("-", "");
            var n = k.IndexOf('N');
            var raw = n < 0 ? k : Digits[n] + k.Remove(n, 1);
            var id = new byte[164];
            foreach (var c in raw)
            {
                var carry = Digits.IndexOf(c);
                for (var j = 52; j < 67; j++)
                {
                    carry += id[j] * 24;
                    id[j] = (byte)carry;
                    carry >>= 8;
                }
            }
            if (n >= 0)
                id[66] |= 0x08;
            return id;
        }

        [Fact]
        public void GetWindowsKey_DecodesDigitalProductId_AndSaysWhenItIsMissing()
        {
            const string path = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
            var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            var saved = hklm.OpenSubKey(path)?.GetValue("DigitalProductId");
            try
            {
                Write(hklm, path, "DigitalProductId", ProductId("QW4HD-NXJ7B-KP9TG-3MRYV-6C2FH"));
                Assert.Equal("QW4HD-NXJ7B-KP9TG-3MRYV-6C2FH", RegistryOperation.GetWindowsKey(""));

                Write(hklm, path, "DigitalProductId", ProductId("TQ4GX-2DRJM-KP7BV-W36YH-CF8RB"));
                Assert.Equal("TQ4GX-2DRJM-KP7BV-W36YH-CF8RB", RegistryOperation.GetWindowsKey("localhost"));

                Delete(hklm, path, "DigitalProductId");
                Assert.Equal("Information Unavailable", RegistryOperation.GetWindowsKey(""));
            }
            finally
            {
                if (saved != null)
                    Write(hklm, path, "DigitalProductId", saved);
            }
        }
    }
}
