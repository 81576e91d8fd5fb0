/*
 * Holds thirty-one boolean switches that a DataContract serializer writes and reads as one
 * contract, whose name joins the ProcessModel namespace constant with the class name. The type has
 * only auto-properties, with no validation, defaults or shared state, so any mix of flags, all
 * false included, is a valid instance that callers fill in directly.
 */
using System.Runtime.Serialization;

namespace Prisarex.Models.Processes
{
    /// <summary>
    /// Each flag selects whether one process counter is collected. Members are optional, so an
    /// absent element deserializes as false and that counter is skipped.
    /// </summary>
    [DataContract(Name = ContractNamespaces.ProcessModel + nameof(ProcessPerfDataConfig))]
    public class ProcessPerfDataConfig : IProcessPerfDataConfig
    {
        /// <summary>
        /// Order values fix the element sequence on the wire; renumbering changes the serialized
        /// layout that other readers expect.
        /// </summary>
        [DataMember(IsRequired = false, Order = 1)]
        public bool Description { get; set; }

        /// <summary>
        /// Orders run from 1 to 31 with no gaps or repeats, so a new flag is safest added with
        /// Order 32 after the last member.
        /// </summary>
        [DataMember(IsRequired = false, Order = 2)]
        public bool ElapsedTime { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public bool HandleCount { get; set; }

        /// <summary>
        /// IDProcess, like every member here, is a bool switch and not the process ID itself; it
        /// only says whether that value is gathered.
        /// </summary>
        [DataMember(IsRequired = false, Order = 4)]
        public bool IDProcess { get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public bool IODataBytesPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public bool IODataOperationsPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 7)]
        public bool IOOtherBytesPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 8)]
        public bool IOOtherOperationsPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 9)]
        public bool IOReadBytesPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 10)]
        public bool IOReadOperationsPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 11)]
        public bool IOWriteBytesPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 12)]
        public bool IOWriteOperationsPerSec { get; set; }

        /// <summary>
        /// Name is likewise a flag and carries no process name; true asks for the name value to be
        /// collected.
        /// </summary>
        [DataMember(IsRequired = false, Order = 13)]
        public bool Name { get; set; }

        [DataMember(IsRequired = false, Order = 14)]
        public bool PageFileBytes { get; set; }

        [DataMember(IsRequired = false, Order = 15)]
        public bool PageFileBytesPeak { get; set; }

        [DataMember(IsRequired = false, Order = 16)]
        public bool PageFaultsPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 17)]
        public bool PercentPrivilegedTime { get; set; }

        [DataMember(IsRequired = false, Order = 18)]
        public bool PercentProcessorTime { get; set; }

        [DataMember(IsRequired = false, Order = 19)]
        public bool PercentUserTime { get; set; }

        [DataMember(IsRequired = false, Order = 20)]
        public bool PoolNonpagedBytes { get; set; }

        [DataMember(IsRequired = false, Order = 21)]
        public bool PoolPagedBytes { get; set; }

        [DataMember(IsRequired = false, Order = 22)]
        public bool PriorityBase { get; set; }

        [DataMember(IsRequired = false, Order = 23)]
        public bool PrivateBytes { get; set; }

        [DataMember(IsRequired = false, Order = 24)]
        public bool ThreadCount { get; set; }

        /// <summary>
        /// No DataMember sets a Name, so each element is named after its property exactly,
        /// underscore included. Renaming a property such as Timestamp_Sys100NS changes its element,
        /// and older data would then deserialize that flag as false.
        /// </summary>
        [DataMember(IsRequired = false, Order = 25)]
        public bool Timestamp_Sys100NS { get; set; }

        [DataMember(IsRequired = false, Order = 26)]
        public bool VirtualBytes { get; set; }

        [DataMember(IsRequired = false, Order = 27)]
        public bool VirtualBytesPeak { get; set; }

        [DataMember(IsRequired = false, Order = 28)]
        public bool WorkingSet { get; set; }

        [DataMember(IsRequired = false, Order = 29)]
        public bool WorkingSetPeak { get; set; }

        [DataMember(IsRequired = false, Order = 30)]
        public bool WorkingSetPrivate { get; set; }

        /// <summary>
        /// WorkingSetShared has the highest Order, 31, so its element is written last in every
        /// serialized instance.
        /// </summary>
        [DataMember(IsRequired = false, Order = 31)]
        public bool WorkingSetShared { get; set; }
    }
}
