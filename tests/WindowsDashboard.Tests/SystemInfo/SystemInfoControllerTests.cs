using System.Linq;
using Prisarex.WMI.Hardware.Disk;
using WindowsDashboard.Modules.SystemInfo.Controllers;
using WindowsDashboard.Tests.Wmi;
using Xunit;
using static WindowsDashboard.Enums;

namespace WindowsDashboard.Tests.SystemInfo
{
    public class SystemInfoControllerTests : WmiTest
    {
        private const long Gb = 1024L * 1024 * 1024;

        private static void AddPartition(int disk, int index, bool bootable, string drive = null)
        {
            var id = $"Disk #{disk}, Partition #{index}";
            Add("Win32_DiskPartition", new { DeviceID = id, DiskIndex = disk, Bootable = bootable, PrimaryPartition = true, Size = 100 * Gb, Type = "GPT: Basic Data" });
            if (drive != null)
                Add("Win32_LogicalDiskToPartition", new
                {
                    Antecedent = $@"\\PC\root\cimv2:Win32_DiskPartition.DeviceID=""{id}""",
                    Dependent = $@"\\PC\root\cimv2:Win32_LogicalDisk.DeviceID=""{drive}"""
                });
        }

        [Fact]
        public void GetDiskDriveViews_GroupsPartitionsUnderTheirDiskWithTheirLogicalDisk()
        {
            Add("Win32_DiskDrive", new { Index = 0, Model = "SSD", InterfaceType = "SCSI", SerialNumber = "  S1  ", Size = 200 * Gb, Availability = 3 });
            Add("Win32_DiskDrive", new { Index = 1, Model = "HDD", InterfaceType = "IDE", Size = 100 * Gb, Availability = 3 });
            AddPartition(0, 0, true);
            AddPartition(0, 1, false, "C:");
            AddPartition(1, 0, false, "D:");
            Add("Win32_LogicalDisk", new { DeviceID = "C:", Name = "C:", VolumeName = "OS", FileSystem = "NTFS", Size = 100 * Gb, FreeSpace = 25 * Gb });
            Add("Win32_LogicalDisk", new { DeviceID = "D:", Name = "D:", FileSystem = "NTFS", Size = 100 * Gb, FreeSpace = 100 * Gb });

            var drives = SystemInfoController.GetDiskDriveViews(new DiskDriveInfoProvider(Scope, 10), new DiskPartitionInfoProvider(Scope),
                                                                new LogicalDiskInfoProvider(Scope), new LogicalDiskToPartitionInfoProvider(Scope));

            Assert.Equal(new[] { "Drive #0:", "Drive #1:" }, drives.Select(d => d.DriveNumber));
            Assert.Equal("S1", drives[0].SerialNumber);
            Assert.Equal("{Unavailable}", drives[1].SerialNumber);
            Assert.Equal(new[] { "System Reserved", "C: {OS}" }, drives[0].Partitions.Select(p => p.Name));
            Assert.Equal(new[] { "D:" }, drives[1].Partitions.Select(p => p.Name));

            var reserved = drives[0].Partitions[0];
            Assert.Equal(DriveTypes.System, reserved.DriveType);
            Assert.Equal("Boot partition, System, Primary Partition", reserved.Purpose);
            var c = drives[0].Partitions[1];
            Assert.Equal(DriveTypes.Disk, c.DriveType);
            Assert.Equal(75, c.PercentUsed);
            Assert.Equal("NTFS partition, Primary Partition", c.Purpose);
            Assert.Equal("75.0 GB / 100.0 GB (75%)", c.SpaceUsed);
        }
    }
}
