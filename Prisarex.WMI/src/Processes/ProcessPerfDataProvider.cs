using Prisarex.Models.Processes;
using Prisarex.WMI.Framework;
using System.Globalization;
using System.Management;

namespace Prisarex.WMI.Processes
{
    /// <summary>
    /// Instantiates a new info provider instance: the pull form of ProcessDataPerfInfoPushProvider.
    /// </summary>
    public sealed class ProcessPerfDataProvider : WmiPullModelBase<IProcessPerfDataInfo, ProcessPerfDataInfo>, IProcessPerfDataProvider
    {
        public ProcessPerfDataProvider(ManagementScope ms, IProcessPerfDataConfig config, int id = -1) : base(ms)
        {
            WmiClass = "Win32_PerfRawData_PerfProc_Process";
            Id = id.ToString(CultureInfo.InvariantCulture);
            QueryBuilder = CreateQueryBuilder(WmiClass, false, 0);

            // -1 reads every process instance; any other value filters to that PID.
            if (!Id.Equals("-1"))
            {
                QueryBuilder.AddClause($"IDProcess={Id}");
            }

            this.Update(config, 2);
        }

        /// <summary>
        /// The counters both the pull and the push provider select.
        /// </summary>
        internal static IWmiQueryBuilder<IProcessPerfDataInfo> CreateQueryBuilder(string wmiClass, bool isPushQuery, int interval)
        {
            return new WmiQueryBuilder<IProcessPerfDataInfo>(wmiClass, isPushQuery, interval)
                .AddProperty(Item => Item.HandleCount, "HandleCount")
                .AddProperty(Item => Item.IODataBytesPerSec, "IODataBytesPerSec")
                .AddProperty(Item => Item.IODataOperationsPerSec, "IODataOperationsPerSec")
                .AddProperty(Item => Item.IOOtherBytesPerSec, "IOOtherBytesPerSec")
                .AddProperty(Item => Item.IOOtherOperationsPerSec, "IOOtherOperationsPerSec")
                .AddProperty(Item => Item.IOReadBytesPerSec, "IOReadBytesPerSec")
                .AddProperty(Item => Item.IOReadOperationsPerSec, "IOReadOperationsPerSec")
                .AddProperty(Item => Item.IOWriteBytesPerSec, "IOWriteBytesPerSec")
                .AddProperty(Item => Item.IOWriteOperationsPerSec, "IOWriteOperationsPerSec")
                .AddProperty(Item => Item.PageFaultsPerSec, "PageFaultsPerSec")
                .AddProperty(Item => Item.PageFileBytes, "PageFileBytes")
                .AddProperty(Item => Item.PageFileBytesPeak, "PageFileBytesPeak")
                .AddProperty(Item => Item.PoolNonpagedBytes, "PoolNonpagedBytes")
                .AddProperty(Item => Item.PoolPagedBytes, "PoolPagedBytes")
                .AddProperty(Item => Item.PriorityBase, "PriorityBase")
                .AddProperty(Item => Item.PrivateBytes, "PrivateBytes")
                .AddProperty(Item => Item.ThreadCount, "ThreadCount")
                .AddProperty(Item => Item.VirtualBytes, "VirtualBytes")
                .AddProperty(Item => Item.VirtualBytesPeak, "VirtualBytesPeak")
                .AddProperty(Item => Item.WorkingSet, "WorkingSet")
                .AddProperty(Item => Item.WorkingSetPeak, "WorkingSetPeak")
                .AddProperty(Item => Item.WorkingSetPrivate, "WorkingSetPrivate")
                .AddProperty(Item => Item.IDProcess, "IDProcess")
                .AddProperty(Item => Item.Name, "Name")
                .AddProperty(Item => Item.PercentPrivilegedTime, "PercentPrivilegedTime")
                .AddProperty(Item => Item.PercentProcessorTime, "PercentProcessorTime")
                .AddProperty(Item => Item.PercentUserTime, "PercentUserTime")
                .AddProperty(Item => Item.ElapsedTime, "ElapsedTime")
                .AddProperty(Item => Item.TimestampSys100Ns, "Timestamp_Sys100NS")
                .AddProperty(Item => Item.TimestampObject, "Timestamp_Object");
        }
    }
}
