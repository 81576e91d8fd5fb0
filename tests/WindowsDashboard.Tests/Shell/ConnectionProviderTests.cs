using System;
using System.Management;
using WindowsDashboard.Shell.Controllers;
using Xunit;

namespace WindowsDashboard.Tests.Shell
{
    public class ConnectionProviderTests
    {
        public ConnectionProviderTests()
        {
            WmiRepository.Clear();
        }

        [Fact]
        public void Connect_LocalNameInAnyCase_ConnectsLocallyWithoutCredentials()
        {
            var connection = ConnectionProvider.Connect(Environment.MachineName.ToLowerInvariant(), "admin");

            Assert.Null(connection.Messages);
            Assert.Null(connection.Manage.Options.Username);
        }

        [Fact]
        public void Connect_UnreachableMachine_KeepsTheFailureInMessages()
        {
            var connection = ConnectionProvider.Connect("no-such-host", "admin");

            Assert.False(string.IsNullOrEmpty(connection.Messages));
            Assert.NotNull(connection.Manage);
        }

        [Fact]
        public void GetOperatingSystemStaticInfo_ReadsWin32OperatingSystem()
        {
            WmiRepository.Add(@"root\cimv2", "Win32_OperatingSystem", new
            {
                Caption = "Microsoft Windows 10 Pro",
                Version = "10.0.19045",
                OSArchitecture = "64-bit",
                OSLanguage = 1033u,
                InstallDate = "20200105101500.000000+000",
                LastBootUpTime = "20240301080000.000000+000",
                TotalVisibleMemorySize = 16777216ul,
                TotalVirtualMemorySize = 20000000ul,
                MaxProcessMemorySize = 137438953344ul
            });
            var connection = ConnectionProvider.Connect("");

            var os = ConnectionProvider.GetOperatingSystemStaticInfo(connection.Manage);

            Assert.Equal(10.0, os.Version);
            Assert.Equal("10.0.19045", os.FullVersion);
            Assert.Equal("64-bit", os.Architecture);
            Assert.Equal(16777216, os.TotalPhysicalMemory);
            Assert.Equal(1033, os.LanguageValue);
            Assert.Equal(2020, os.InstallDate.Year);
            Assert.Null(os.ServicePack);
        }
    }
}
