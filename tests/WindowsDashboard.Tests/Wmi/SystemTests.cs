using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management;
using Cassia;
using Prisarex.WMI.Events;
using Prisarex.WMI.Hardware;
using Prisarex.WMI.Hardware.Disk;
using Prisarex.WMI.Hardware.Memory;
using Prisarex.WMI.Hardware.Network;
using Prisarex.WMI.Hardware.Processor;
using Prisarex.WMI.Hardware.Video;
using Prisarex.WMI.InstalledApps;
using Prisarex.WMI.Sessions;
using Prisarex.WMI.SystemInformation;
using Prisarex.WMI.Updates;
using Xunit;

namespace WindowsDashboard.Tests.Wmi
{
    /// <summary>Hardware, system, event and session jobs, each through its provider over the stand-in.</summary>
    public class SystemTests : WmiTest
    {
        [Fact]
        public void Processors()
        {
            Add("Win32_PerfRawData_PerfOS_Processor", new { Name = "0", PercentProcessorTime = 500L });
            Add("Win32_PerfRawData_PerfOS_Processor", new { Name = "_Total", PercentProcessorTime = 900L });
            Assert.Equal(new[] { 500L, 900L }, Pull(new LogicalProcessorInfoProvider(Scope)).Select(p => p.PercentProcessorTime));

            Add("Win32_Processor", new { Name = "Xeon", Manufacturer = "GenuineIntel", NumberOfCores = 8, NumberOfLogicalProcessors = 16, MaxClockSpeed = 2400, UniqueId = "u" });
            var cpu = Pull(new ProcessorInfoProvider(Scope, 10.0)).Single();
            Assert.Equal(("Xeon", 8, 16, 1, true, "u"), (cpu.Name, cpu.Cores, cpu.LogicalProcessors, cpu.Count, cpu.IsHyperThreaded, cpu.UniqueId));
        }

        [Fact]
        public void ProcessorCount_OfALegacyProcessorWithoutCoresOrManufacturer()
        {
            Add("Win32_Processor", new { Name = "Old", ProcessorId = "0000000000000000" });
            var cpu = Pull(new ProcessorInfoProvider(Scope, 5.1)).Single();

            Assert.Equal("0 processor(s) (0 core(s))", HardwareOperation.GetProcessorCount(5.1, cpu));
        }

        [Fact]
        public void ProcessorCount_OfALegacyProcessorWithOneRowPerLogicalProcessor()
        {
            for (var i = 0; i < 2; i++)
                Add("Win32_Processor", new { SocketDesignation = "CPU0", ProcessorId = "BFEBFBFF00000F41", Manufacturer = "GenuineIntel", Name = "Intel(R) Pentium(R) 4 CPU 3.00GHz" });
            var cpu = Pull(new ProcessorInfoProvider(Scope, 5.2)).Single();

            Assert.Equal(("1 processor(s) (2 core(s) (or 1 core(s) w/ HyperThreading))", "BFEBFBFF00000F41", 2),
                (HardwareOperation.GetProcessorCount(5.2, cpu), cpu.ProcessorId, cpu.LogicalProcessors * cpu.Count));
        }

        [Fact]
        public void MemoryAndItsUsage()
        {
            Add("Win32_PhysicalMemoryArray", new { MaxCapacity = 67108864u, MemoryDevices = 4 });
            Add("Win32_PhysicalMemory", new { BankLabel = "A", Capacity = 8589934592ul });
            Add("Win32_PhysicalMemory", new { BankLabel = "B", Capacity = 4294967296ul });
            var memory = Pull(new MemoryInfoProvider(Scope)).Single();
            Assert.Equal((4, 12884901888L, 2), (memory.TotalSlots, memory.TotalMemory, memory.Slots.Count));

            Add("Win32_PerfRawData_PerfOS_Memory", new { CommittedBytes = 100L, CommitLimit = 400L, Timestamp_Sys100NS = 7ul });
            var usage = Pull(new MemoryUsageInfoProvider(Scope)).Single();
            Assert.Equal((100L, 400L, 7ul), (usage.CommittedBytes, usage.CommitLimit, usage.TimestampSys100Ns));
        }

        [Fact]
        public void DisksPartitionsAndLogicalDisks()
        {
            Add("Win32_DiskDrive", new { Index = 0, Model = "SSD", SerialNumber = "S1", Size = 500L });
            Add("Win32_DiskDrive", new { Index = 1, Model = "HDD", SerialNumber = "S2" });
            Add("Win32_DiskPartition", new { DiskIndex = 0, DeviceID = "Disk #0, Partition #1", Bootable = true });
            Add("Win32_LogicalDisk", new { DeviceID = "C:", FileSystem = "NTFS", FreeSpace = 10L });
            Add("Win32_LogicalDisk", new { DeviceID = "D:", FileSystem = "FAT32" });
            Add("Win32_LogicalDiskToPartition", new
            {
                Antecedent = @"\\PC\root\cimv2:Win32_DiskPartition.DeviceID=""Disk #0, Partition #1""",
                Dependent = @"\\PC\root\cimv2:Win32_LogicalDisk.DeviceID=""C:""",
            });

            var disk = Pull(new DiskDriveInfoProvider(Scope, 10.0, 1)).Single();
            Assert.Equal(("HDD", "S2"), (disk.Model, disk.SerialNumber));
            Assert.Null(Pull(new DiskDriveInfoProvider(Scope, 5.1, 0)).Single().SerialNumber);
            Assert.True(Pull(new DiskPartitionInfoProvider(Scope, 0)).Single().Bootable);
            Assert.Equal("NTFS", Pull(new LogicalDiskInfoProvider(Scope, "C:")).Single().FileSystem);
            var map = Pull(new LogicalDiskToPartitionInfoProvider(Scope)).Single();
            Assert.Equal(("Disk #0, Partition #1", "C:"), (map.DeviceId, map.Drive));
        }

        [Fact]
        public void VideoAndBoardAndComputerSystem()
        {
            Add("Win32_VideoController", new { Name = "GPU", AdapterRAM = 1073741824u, DriverDate = "20230115000000.000000-000" });
            Add("Win32_BaseBoard", new { Manufacturer = "ACME", Product = "B1" });
            Add("Win32_ComputerSystem", new { DNSHostName = "pc", Domain = "corp", DomainRole = (ushort)1 });

            var video = Pull(new VideoDriverInfoProvider(Scope)).Single();
            Assert.Equal(("GPU", 1073741824L, new DateTime(2023, 1, 15)), (video.Name, video.AdapterRam, video.DriverDate.ToUniversalTime()));
            var board = Pull(new BaseBoardProvider(Scope)).Single();
            Assert.Equal(("ACME", null), (board.Manufacturer, board.SerialNumber));
            var system = Pull(new SystemInfoProvider(Scope)).Single();
            Assert.Equal(("pc", "corp", 1), (system.DnsHostName, system.Domain, system.DomainRole));
        }

        [Fact]
        public void NetworkAdaptersConfigurationAndStatistics()
        {
            Add("Win32_NetworkAdapter", new { InterfaceIndex = 7, AdapterTypeID = 0, NetConnectionID = "Ethernet", Name = "NIC", Speed = 1000000000ul });
            Add("Win32_NetworkAdapter", new { InterfaceIndex = 8, AdapterTypeID = 0, Name = "Virtual" });
            Add("Win32_NetworkAdapterConfiguration", new { InterfaceIndex = 7, IPAddress = new[] { "10.0.0.5", "fe80::1" }, DHCPEnabled = true });
            Add("Win32_PerfRawData_Tcpip_NetworkInterface", new { Name = "NIC", BytesReceivedPerSec = 42L });

            Assert.Equal("Ethernet", Pull(new NetworkAdapterInfoProvider(Scope, 10.0)).Single().NetConnectionId);
            Assert.Equal("Virtual", Pull(new NetworkAdapterInfoProvider(Scope, 10.0, 8)).Single().Name);
            var config = Pull(new NetworkAdapterConfigurationInfoProvider(Scope, 7)).Single();
            Assert.Equal(new[] { "10.0.0.5", "fe80::1" }, config.IpAddress);
            Assert.True(config.DhcpEnabled);
            Assert.Equal(42L, Pull(new NetworkStatisticInfoProvider(Scope, "NIC")).Single().BytesReceivedPerSec);
        }

        [Fact]
        public void LicensingUpdatesFeaturesAndSessionPerformance()
        {
            const string windows = "55c92734-d682-4d71-983e-d6ec3f16059f";
            var product = Add("SoftwareLicensingProduct", new { ApplicationId = windows, PartialProductKey = "ABCDE", LicenseStatus = 1u, GracePeriodRemaining = 2880u });
            Add("SoftwareLicensingProduct", new { ApplicationId = windows, LicenseStatus = 0u, GracePeriodRemaining = 0u });
            Add("Win32_QuickFixEngineering", new { HotFixID = "KB1", InstalledOn = "1/2/2024" });
            Add("Win32_OptionalFeature", new { Caption = "Telnet Client", Name = "TelnetClient", InstallState = 2u });
            Add("Win32_PerfRawData_TermService_TerminalServicesSession", new { Name = "RDP-Tcp#1", TotalBytes = 9L });

            Assert.Equal("Licensed\nActivation expiration: 2880 minute(s) (2 day(s))", SystemInfoOperation.GetLicensingInfo(Scope));
            WmiRepository.Change(product, new { LicenseStatus = 5u, LicenseStatusReason = 0xC004F009u, GracePeriodRemaining = 0u });
            Assert.Equal("Notification\nNotification Reason: 0xC004F009 (grace time expired).", SystemInfoOperation.GetLicensingInfo(Scope));
            Assert.Equal("KB1", Pull(new UpdateInfoProvider(Scope)).Single().HotFixId);
            var feature = Pull(new OptionalFeatureInfoProvider(Scope)).Single();
            Assert.Equal(("Telnet Client", "TelnetClient", 2), (feature.Name, feature.PackageName, feature.InstallState));
            Assert.Equal(9L, Pull(new SessionPerformanceInfoProvider(Scope, "RDP-Tcp#1")).Single().TotalBytes);
        }

        [Fact]
        public void EventLogEntriesInATimeRange()
        {
            string Dmtf(DateTime local) => local.ToUniversalTime().ToString("yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture) + "-000";
            var inRange = new DateTime(2024, 1, 2, 10, 0, 0);
            Add("Win32_NTLogEvent", new { RecordNumber = 1u, Logfile = "Application", TimeGenerated = Dmtf(inRange), InsertionStrings = new[] { "a" } });
            Add("Win32_NTLogEvent", new { RecordNumber = 2u, Logfile = "Setup", TimeGenerated = Dmtf(inRange) });
            Add("Win32_NTLogEvent", new { RecordNumber = 3u, Logfile = "System", TimeGenerated = Dmtf(inRange.AddDays(5)) });

            var provider = new EventInfoProvider(Scope);
            provider.UpdateQuery(new DateTime(2024, 1, 1), new DateTime(2024, 1, 3));
            var entry = Pull(provider).Single();

            Assert.Equal((1, "Application", inRange), (entry.RecordNumber, entry.LogFile, entry.TimeGenerated));
            Assert.Equal(new[] { "a" }, entry.InsertionStrings);
            var one = new EventInfoProvider(Scope, 3);
            one.UpdateQuery(DateTime.MinValue, DateTime.MinValue);
            Assert.Equal("System", Pull(one).Single().LogFile);
        }

        [Fact]
        public void SessionsThroughTerminalServices()
        {
            TerminalServicesManager.Servers.Clear();
            TerminalServicesManager.Servers["pc1"] = new List<ITerminalServicesSession>
            {
                new TerminalServicesSession { SessionId = 0, WindowStationName = "Services" },
                new TerminalServicesSession { SessionId = 65536, WindowStationName = "RDP-Tcp", ConnectionState = ConnectionState.Listening },
                new TerminalServicesSession { SessionId = 2, WindowStationName = "RDP-Tcp#1", ConnectTime = new DateTime(2024, 1, 1), DomainName = "CORP", UserName = "bob", ConnectionState = ConnectionState.Active },
            };

            var sessions = SessionInfoOperation.GetSessions(Scope, "pc1");

            Assert.Equal(new[] { 65536, 2 }, sessions.Select(s => s.SessionId));
            Assert.Equal(("Active", @"CORP\bob", DateTime.MinValue), (sessions[1].ConnectionState, sessions[1].UserAccount, sessions[0].ConnectTime));
            Assert.Empty(SessionInfoOperation.GetSessions(Scope, "unknown"));
        }
    }
}
