/*
 * Describes the installed processors as a data contract. It covers counts of packages, cores and
 * logical processors, cache sizes and identity strings. Every member is optional, and the
 * constructor gives Architecture a fallback of x86 for objects built in code.
 */
using System.Runtime.Serialization;
using Prisarex.Models.Base;

namespace Prisarex.Models.Hardware.Processor
{
    [DataContract(Name = ContractNamespaces.ProcessorModel + nameof(ProcessorInfo))]
    public class ProcessorInfo : IProcessorInfo
    {
        public ProcessorInfo()
        {
            // A serializer that skips constructors, as DataContractSerializer does, leaves
            // Architecture null rather than x86 when its element is missing.
            Architecture = "x86";
        }

        [DataMember(IsRequired = false, Order = 1)]
        public string Architecture { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public int Cores { get; set; }

        /// <summary>
        /// Count has no Order, so DataContractSerializer writes it before Architecture and the
        /// other ordered members. Order 3 is not used by any member.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int Count { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public bool IsHyperThreaded { get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public long L2CacheSize { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public long L3CacheSize { get; set; }

        [DataMember(IsRequired = false, Order = 7)]
        public int LogicalProcessors { get; set; }

        [DataMember(IsRequired = false, Order = 8)]
        public string Manufacturer { get; set; }

        [DataMember(IsRequired = false, Order = 9)]
        public string Name { get; set; }

        [DataMember(IsRequired = false, Order = 10)]
        public string ProcessorId { get; set; }

        [DataMember(IsRequired = false, Order = 11)]
        public int Revision { get; set; }

        [DataMember(IsRequired = false, Order = 12)]
        public string SocketDesignation { get; set; }

        [DataMember(IsRequired = false, Order = 13)]
        public int Speed { get; set; }

        [DataMember(IsRequired = false, Order = 14)]
        public string UniqueId { get; set; }
    }
}
