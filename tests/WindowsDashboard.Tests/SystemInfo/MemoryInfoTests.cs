using System.Linq;
using Prisarex.WMI.Hardware.Memory;
using WindowsDashboard.Tests.Wmi;
using Xunit;

namespace WindowsDashboard.Tests.SystemInfo
{
    public class MemoryInfoTests : WmiTest
    {
        private const long Gb = 1024L * 1024 * 1024;

        [Fact]
        public void MemoryInfoProvider_GivesTheSlotCountAndTheFilledSlots()
        {
            Add("Win32_PhysicalMemoryArray", new { MaxCapacity = 33554432L, MemoryDevices = 4 });
            Add("Win32_PhysicalMemory", new { Tag = "Physical Memory 0", DeviceLocator = "DIMM0", Capacity = 8 * Gb, ConfiguredClockSpeed = 3200 });
            Add("Win32_PhysicalMemory", new { Tag = "Physical Memory 2", DeviceLocator = "DIMM2", Capacity = 8 * Gb, ConfiguredClockSpeed = 3200 });

            var memory = Pull(new MemoryInfoProvider(Scope)).Single();

            Assert.Equal(4, memory.TotalSlots);
            Assert.Equal(16 * Gb, memory.TotalMemory);
            Assert.Equal(new[] { "Physical Memory 0", "Physical Memory 2" }, memory.Slots.Select(s => s.Tag));
        }
    }
}
