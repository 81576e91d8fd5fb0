/*
 * Samples system-wide memory counters from Win32_PerfRawData_PerfOS_Memory, mapping each counter
 * onto IMemoryUsageInfo through a query builder with no filter. The counters are read once at
 * construction.
 */
using System;
using System.Management;
using Prisarex.Models.Hardware.Memory;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Memory
{
    /// <summary>
    /// Memory usage information
    /// </summary>
    public sealed class MemoryUsageInfoProvider : WmiPullModelBase<IMemoryUsageInfo, MemoryUsageInfo>, IMemoryUsageInfoProvider
    {
        public MemoryUsageInfoProvider(ManagementScope ms)
            : base(ms, true)
        {
            this.WmiClass = "Win32_PerfRawData_PerfOS_Memory";

            // The second argument is the WMI property name. It matches the model name everywhere
            // except the timestamp, whose WMI name Timestamp_Sys100NS has an underscore and
            // different casing. That timestamp counts 100-nanosecond ticks, so two samples whose
            // timestamps differ by 10,000,000 were taken one second apart.
            this.QueryBuilder = new WmiQueryBuilder<IMemoryUsageInfo>(this.WmiClass, false, 0)
                .AddProperty(r => r.AvailableBytes, nameof(IMemoryUsageInfo.AvailableBytes))
                .AddProperty(r => r.CacheBytes, nameof(IMemoryUsageInfo.CacheBytes))
                .AddProperty(r => r.CacheBytesPeak, nameof(IMemoryUsageInfo.CacheBytesPeak))
                .AddProperty(r => r.CommittedBytes, nameof(IMemoryUsageInfo.CommittedBytes))
                .AddProperty(r => r.CommitLimit, nameof(IMemoryUsageInfo.CommitLimit))
                .AddProperty(r => r.PoolNonpagedBytes, nameof(IMemoryUsageInfo.PoolNonpagedBytes))
                .AddProperty(r => r.PoolPagedBytes, nameof(IMemoryUsageInfo.PoolPagedBytes))
                .AddProperty(r => r.PoolPagedResidentBytes, nameof(IMemoryUsageInfo.PoolPagedResidentBytes))
                .AddProperty(r => r.SystemCacheResidentBytes, nameof(IMemoryUsageInfo.SystemCacheResidentBytes))
                .AddProperty(r => r.SystemCodeResidentBytes, nameof(IMemoryUsageInfo.SystemCodeResidentBytes))
                .AddProperty(r => r.SystemCodeTotalBytes, nameof(IMemoryUsageInfo.SystemCodeTotalBytes))
                .AddProperty(r => r.SystemDriverResidentBytes, nameof(IMemoryUsageInfo.SystemDriverResidentBytes))
                .AddProperty(r => r.SystemDriverTotalBytes, nameof(IMemoryUsageInfo.SystemDriverTotalBytes))
                .AddProperty(r => r.TimestampSys100Ns, "Timestamp_Sys100NS");

            // Called only after the last property has been added.
            this.Update();
        }
    }
}
