/*
 * Registers a Win32_Processor query but overrides Refresh so Results holds one combined processor
 * model built by HardwareOperation.GetProcessorInfo. The stored OS version decides which of that
 * method's two paths runs.
 */
using System.Linq.Expressions;
using System.Management;
using Prisarex.Models.Hardware.Processor;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Processor
{
    /// <summary>
    /// Processor Info Provider
    /// </summary>
    public sealed class ProcessorInfoProvider : WmiPullModelBase<IProcessorInfo, ProcessorInfo>, IProcessorInfoProvider
    {
        /// <summary>
        /// This is kept for Refresh: 6.0 or higher uses the modern property set, and anything lower
        /// uses the legacy socket and id cross-check.
        /// </summary>
        private readonly double _version;
        /// <summary>
        /// Concrete ctor for processor info
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="version"></param>
        public ProcessorInfoProvider(ManagementScope ms, double version) : base(ms, false)
        {
            // set class and property type
            WmiClass = "Win32_Processor";
            // It is assigned before Update is called at the end of the constructor.
            _version = version;
            // update query with default parameters based upon result type
            QueryBuilder = new WmiQueryBuilder<IProcessorInfo>(WmiClass)
                .AddProperty(a => a.Architecture, "AddressWidth")
                .AddProperty(a => a.L2CacheSize, "L2CacheSize")
                .AddProperty(a => a.L3CacheSize, "L3CacheSize")
                .AddProperty(a => a.Manufacturer, "Manufacturer")
                .AddProperty(a => a.Speed, "MaxClockSpeed")
                .AddProperty(a => a.Name, "Name")
                .AddProperty(a => a.LogicalProcessors, "NumberOfLogicalProcessors")
                .AddProperty(a => a.Cores, "NumberOfCores")
                .AddProperty(a => a.ProcessorId, "ProcessorId")
                .AddProperty(a => a.Revision, "Revision")
                .AddProperty(a => a.SocketDesignation, "SocketDesignation")
                .AddProperty(a => a.UniqueId, "UniqueID");

            // update
            Update();
        }

        /// <summary>
        /// In the modern path, every Win32_Processor row writes into the same model, so later rows
        /// overwrite earlier values.
        /// </summary>
        public override void Refresh()
        {
            
            // GetProcessorInfo swallows exceptions and returns whatever fields were filled before
            // the failure.
            var model = HardwareOperation.GetProcessorInfo(Searcher, _version);
            // This is always a one-element array, whatever the processor count.
            Results = new[]
            {
                model
            };
        }
    }
}
