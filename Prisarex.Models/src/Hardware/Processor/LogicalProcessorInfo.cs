/*
 * Holds one sample of time counters for a logical processor as a data contract, identified by
 * Name. With no Order set, elements follow alphabetical name order.
 */
using System.Runtime.Serialization;
using Prisarex.Models.Base;

namespace Prisarex.Models.Hardware.Processor
{
    [DataContract(Name = ContractNamespaces.ProcessorModel + nameof(LogicalProcessorInfo))]
    public class LogicalProcessorInfo : ILogicalProcessorInfo
    {
        [DataMember(IsRequired = false)]
        public string Name { get; set; }

        /// <summary>
        /// The percentage counters are whole long values. No range is enforced, so nothing here
        /// keeps them within 0 to 100.
        /// </summary>
        [DataMember(IsRequired = false)]
        public long PercentIdleTime { get; set; }

        [DataMember(IsRequired = false)]
        public long PercentInterruptTime { get; set; }

        [DataMember(IsRequired = false)]
        public long PercentPrivilegedTime { get; set; }

        [DataMember(IsRequired = false)]
        public long PercentProcessorTime { get; set; }

        [DataMember(IsRequired = false)]
        public long PercentUserTime { get; set; }

        [DataMember(IsRequired = false)]
        public ulong TimestampSys100Ns { get; set; }
    }
}
