/*
 * Lists the associations between logical disks and partitions from Win32_LogicalDiskToPartition,
 * using a fixed query string instead of a query builder.
 */
using System.Linq;
using System.Management;
using Prisarex.Models.Hardware.Disk;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Disk
{
    /// <summary>
    /// Logical disk to partition information
    /// </summary>
    public sealed class LogicalDiskToPartitionInfoProvider : WmiPullModelBase<ILogicalDiskToPartitionInfo, LogicalDiskToPartitionInfo>, ILogicalDiskToPartitionInfoProvider
    {
        public LogicalDiskToPartitionInfoProvider(ManagementScope ms)
            : base(ms, true)
        {
            this.WmiClass = "Win32_LogicalDiskToPartition";
            this.Query = "SELECT Antecedent, Dependent FROM " + this.WmiClass;
            this.Update();
        }

        public override void Refresh()
        {
            // On each refresh, Results is replaced wholesale by the list HardwareOperation
            // produces from Searcher.
            this.Results = HardwareOperation.GetLogicalDiskToPartition(this.Searcher).ToArray();
        }
    }
}
