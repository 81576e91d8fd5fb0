using System.Linq.Expressions;
using System.Management;
using Prisarex.Models.Hardware.Processor;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Processor
{
    /// <summary>
    /// Logical Processor Info Provider
    /// </summary>
    public sealed class LogicalProcessorInfoProvider : WmiPullModelBase<ILogicalProcessorInfo, LogicalProcessorInfo>, ILogicalProcessorInfoProvider
    {
        /// <summary>
        /// Per-logical-processor raw counters; the values are cumulative, so usage needs two
        /// samples and the timestamp difference between them.
        /// </summary>
        public LogicalProcessorInfoProvider(ManagementScope ms) : base(ms, true)
        {
            // set class and property type
            WmiClass = "Win32_PerfRawData_PerfOS_Processor";

            // update query with default parameters based upon result type
            QueryBuilder = new WmiQueryBuilder<ILogicalProcessorInfo>(WmiClass)
                .AddProperty(a => a.Name, "Name")
                .AddProperty(a => a.PercentPrivilegedTime, "PercentPrivilegedTime")
                .AddProperty(a => a.PercentProcessorTime, "PercentProcessorTime")
                .AddProperty(a => a.TimestampSys100Ns, "Timestamp_Sys100NS");



            // update
            Update();
        }
    }
}
