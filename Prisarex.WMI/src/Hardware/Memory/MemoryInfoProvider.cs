/*
 * Gathers physical memory details from two WMI queries and merges them into a single IMemoryInfo.
 * One query is the class in Query; the other is a second searcher over Win32_PhysicalMemory.
 */
using System;
using System.Management;
using static Prisarex.Models.Enums;
using Prisarex.Models.Hardware.Memory;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Memory
{
    /// <summary>
    /// Physical memory information
    /// </summary>
    public sealed class MemoryInfoProvider : WmiPullModelBase<IMemoryInfo, MemoryInfo>, IMemoryInfoProvider
    {
        /// <summary>
        /// Created in the constructor, owned by this provider and released in Dispose.
        /// </summary>
        private readonly ManagementObjectSearcher _searcherPhyMemArray;

        public MemoryInfoProvider(ManagementScope ms)
            : base(ms, true)
        {
            this.WmiClass = "Win32_PhysicalMemoryArray";
            this.Query = $"SELECT MaxCapacity, MemoryDevices FROM {this.WmiClass}";
            _searcherPhyMemArray = new ManagementObjectSearcher(ms, new WqlObjectQuery("SELECT BankLabel, Capacity, ConfiguredClockSpeed, ConfiguredVoltage, DeviceLocator, Manufacturer, PartNumber, Speed, Tag FROM Win32_PhysicalMemory"));

            this.Update();
        }

        public override void Refresh()
        {
            // Both searchers are passed together, so Results always holds exactly one combined
            // element rather than one per memory module.
            IMemoryInfo result = HardwareOperation.GetMemoryInfo(this.Searcher, _searcherPhyMemArray);

            this.Results = new IMemoryInfo[] { result };
        }

        public override void Dispose(bool disposing)
        {
            // The module searcher is the provider's own; the base releases the array searcher.
            if (disposing)
            {
                _searcherPhyMemArray?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
