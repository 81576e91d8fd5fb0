/*
 * Reads per-process data from WMI in three ways: a pull provider and a push provider over
 * Win32_Process, which select the same properties, and a push provider over the raw counters of
 * Win32_PerfRawData_PerfProc_Process. Each constructor turns the optional id into a string, where
 * the default -1 means every process, builds its query, adds a clause for one process when another
 * id is given, and calls Update with its config last. The push providers also register a watcher
 * whose matcher finds the current entry for an incoming item by its process id.
 */
using Prisarex.Models.Processes;
using Prisarex.WMI.Framework;
using System;
using System.Globalization;
using System.Linq;
using System.Management;

namespace Prisarex.WMI.Processes
{
    /// <summary>
    /// Instantiates a new info provider instance.
    /// </summary>
    public sealed class ProcessDataInfoProvider : WmiPullModelBase<IProcessDataInfo, ProcessDataInfo>, IProcessDataInfoProvider
    {
        public ProcessDataInfoProvider(ManagementScope ms, IProcessDataConfig config, int id = -1) : base(ms)
        {
            WmiClass = "Win32_Process";
            // The invariant culture keeps the sign and digits fixed whatever the thread culture
            // is, so the "-1" check below and the clause both see plain text: an id of 4 gives
            // "4", the default gives "-1".
            Id = id.ToString(CultureInfo.InvariantCulture);
            // Each AddProperty pairs a member of the model with the Win32_Process property it is
            // read from, so adding a member means adding a pair here and in the push provider
            // below.
            QueryBuilder = new WmiQueryBuilder<IProcessDataInfo>(WmiClass)
                .AddProperty(Item => Item.CommandLine, "CommandLine")
                .AddProperty(Item => Item.Description, "Description")
                .AddProperty(Item => Item.ExecutablePath, "ExecutablePath")
                .AddProperty(Item => Item.Handle, "Handle")
                .AddProperty(Item => Item.KernelModeTime, "KernelModeTime")
                .AddProperty(Item => Item.MaximumWorkingSetSize, "MaximumWorkingSetSize")
                .AddProperty(Item => Item.MinimumWorkingSetSize, "MinimumWorkingSetSize")
                .AddProperty(Item => Item.Name, "Name")
                .AddProperty(Item => Item.OtherOperationCount, "OtherOperationCount")
                .AddProperty(Item => Item.OtherTransferCount, "OtherTransferCount")
                .AddProperty(Item => Item.PageFaults, "PageFaults")
                .AddProperty(Item => Item.ParentProcessId, "ParentProcessId")
                .AddProperty(Item => Item.ProcessId, "ProcessId")
                .AddProperty(Item => Item.QuotaNonPagedPoolUsage, "QuotaNonPagedPoolUsage")
                .AddProperty(Item => Item.QuotaPeakNonPagedPoolUsage, "QuotaPeakNonPagedPoolUsage")
                .AddProperty(Item => Item.QuotaPagedPoolUsage, "QuotaPagedPoolUsage")
                .AddProperty(Item => Item.QuotaPeakPagedPoolUsage, "QuotaPeakPagedPoolUsage")
                .AddProperty(Item => Item.ReadOperationCount, "ReadOperationCount")
                .AddProperty(Item => Item.ReadTransferCount, "ReadTransferCount")
                .AddProperty(Item => Item.UserModeTime, "UserModeTime")
                .AddProperty(Item => Item.WriteOperationCount, "WriteOperationCount")
                .AddProperty(Item => Item.WriteTransferCount, "WriteTransferCount");

            // Only the exact default -1 skips the filter; any other value, including other
            // negatives, adds a clause, so an id of 4 gives ProcessId=4.
            if (!Id.Equals("-1"))
            {
                QueryBuilder.AddClause($"ProcessId={Id}");
            }

            // Update comes last, once the builder holds its full property list and any ProcessId
            // clause.
            this.Update(config, 2);
        }
    }

    /// <summary>
    /// Instantiates a new push provider instance.
    /// </summary>
    public sealed class ProcessDataInfoPushProvider : WmiPushModelBase<IProcessDataInfo, ProcessDataInfo>, IProcessDataInfoPushProvider
    {
        public ProcessDataInfoPushProvider(ManagementScope ms, IProcessDataConfig config, int interval, int id = -1) : base(ms)
        {
            WmiClass = "Win32_Process";
            Id = id.ToString(CultureInfo.InvariantCulture);
            // Unlike the pull builder, this one is created with true and the watcher interval; its
            // property list is the same.
            QueryBuilder = new WmiQueryBuilder<IProcessDataInfo>(WmiClass, true, interval)
                .AddProperty(Item => Item.CommandLine, "CommandLine")
                .AddProperty(Item => Item.Description, "Description")
                .AddProperty(Item => Item.ExecutablePath, "ExecutablePath")
                .AddProperty(Item => Item.Handle, "Handle")
                .AddProperty(Item => Item.KernelModeTime, "KernelModeTime")
                .AddProperty(Item => Item.MaximumWorkingSetSize, "MaximumWorkingSetSize")
                .AddProperty(Item => Item.MinimumWorkingSetSize, "MinimumWorkingSetSize")
                .AddProperty(Item => Item.Name, "Name")
                .AddProperty(Item => Item.OtherOperationCount, "OtherOperationCount")
                .AddProperty(Item => Item.OtherTransferCount, "OtherTransferCount")
                .AddProperty(Item => Item.PageFaults, "PageFaults")
                .AddProperty(Item => Item.ParentProcessId, "ParentProcessId")
                .AddProperty(Item => Item.ProcessId, "ProcessId")
                .AddProperty(Item => Item.QuotaNonPagedPoolUsage, "QuotaNonPagedPoolUsage")
                .AddProperty(Item => Item.QuotaPeakNonPagedPoolUsage, "QuotaPeakNonPagedPoolUsage")
                .AddProperty(Item => Item.QuotaPagedPoolUsage, "QuotaPagedPoolUsage")
                .AddProperty(Item => Item.QuotaPeakPagedPoolUsage, "QuotaPeakPagedPoolUsage")
                .AddProperty(Item => Item.ReadOperationCount, "ReadOperationCount")
                .AddProperty(Item => Item.ReadTransferCount, "ReadTransferCount")
                .AddProperty(Item => Item.UserModeTime, "UserModeTime")
                .AddProperty(Item => Item.WriteOperationCount, "WriteOperationCount")
                .AddProperty(Item => Item.WriteTransferCount, "WriteTransferCount");

            // As in the pull provider, only -1 leaves the query unfiltered.
            if (!Id.Equals("-1"))
            {
                QueryBuilder.AddClause($"ProcessId={Id}");
            }

            // The matcher looks up the entry in Results that has the incoming item's ProcessId and
            // yields the default value when none matches.
            CreateWatcher(interval, item => Results.FirstOrDefault(x => x.ProcessId == item.ProcessId));

            this.Update(config, 2);
        }
    }

    /// <summary>
    /// Instantiates a new info provider instance.
    /// </summary>
    public sealed class ProcessDataPerfInfoPushProvider : WmiPushModelBase<IProcessPerfDataInfo, ProcessPerfDataInfo>, IProcessDataPerfInfoPushProvider
    {
        public ProcessDataPerfInfoPushProvider(ManagementScope ms, IProcessPerfDataConfig config, int interval, int id = -1) : base(ms)
        {
            // For references, see:
            // https://wutils.com/wmi/root/cimv2/Win32_PerfRawData_PerfProc_Process/properties/
            // https://wutils.com/wmi/root/cimv2/CIM_StatisticalInformation/properties/
            // https://docs.microsoft.com/en-us/windows/desktop/CIMWin32Prov/win32-perfrawdata-perfproc-process

            WmiClass = "Win32_PerfRawData_PerfProc_Process";
            Id = id.ToString(CultureInfo.InvariantCulture);
            // The property list for this class is built by
            // ProcessPerfDataProvider.CreateQueryBuilder, not listed here.
            QueryBuilder = ProcessPerfDataProvider.CreateQueryBuilder(WmiClass, true, interval);

            if (!Id.Equals("-1"))
            {
                // This class names the process id IDProcess rather than ProcessId, so the filter
                // uses that name; an id of 4 gives IDProcess=4.
                QueryBuilder.AddClause($"IDProcess={Id}");
            }

            // Entries are matched by IDProcess, so it must stay among the properties of the builder.
            CreateWatcher(interval, item => Results.FirstOrDefault(x => x.IDProcess == item.IDProcess));

            // Update gets the perf-specific config, again after the query and watcher are set up.
            this.Update(config, 2);
        }
    }
}
