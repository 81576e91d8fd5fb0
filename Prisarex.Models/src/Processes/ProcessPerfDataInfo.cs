/*
 * Holds one performance sample for a process, built on the shared process base. It covers cycles,
 * handles, I/O rates, paging, pool usage, threads and memory sizes. Members are numbered 1 to 22
 * in declaration order, so the element sequence of existing output is kept only if a new member
 * takes an Order after 22.
 */
using System.Runtime.Serialization;
using Prisarex.Models.Base;

namespace Prisarex.Models.Processes
{
    /// <summary>
    /// Only the contract namespace is set here, so the contract name is the class name. The memory,
    /// network and processor models set a Name instead.
    /// </summary>
    [DataContract(Namespace = ContractNamespaces.ProcessModel)]
    public class ProcessPerfDataInfo : ProcessInfoBase, IProcessPerfDataInfo
    {
        /// <summary>
        /// Unsigned 64-bit, so the cycle total cannot be negative.
        /// </summary>
        [DataMember(IsRequired = false, Order = 1)]
        public ulong CycleTimes { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public int HandleCount { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public long IODataBytesPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public long IODataOperationsPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public long IOOtherBytesPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public long IOOtherOperationsPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 7)]
        public long IOReadBytesPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 8)]
        public long IOReadOperationsPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 9)]
        public long IOWriteBytesPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 10)]
        public long IOWriteOperationsPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 11)]
        public int PageFaultsPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 12)]
        public long PageFileBytes { get; set; }

        [DataMember(IsRequired = false, Order = 13)]
        public long PageFileBytesPeak { get; set; }

        /// <summary>
        /// The pool sizes are 32-bit ints while the other byte sizes are longs, so a pool value
        /// above 2,147,483,647 bytes cannot be stored.
        /// </summary>
        [DataMember(IsRequired = false, Order = 14)]
        public int PoolNonpagedBytes { get; set; }

        [DataMember(IsRequired = false, Order = 15)]
        public int PoolPagedBytes { get; set; }

        [DataMember(IsRequired = false, Order = 16)]
        public long PrivateBytes { get; set; }

        [DataMember(IsRequired = false, Order = 17)]
        public int ThreadCount { get; set; }

        [DataMember(IsRequired = false, Order = 18)]
        public long VirtualBytes { get; set; }

        [DataMember(IsRequired = false, Order = 19)]
        public long VirtualBytesPeak { get; set; }

        /// <summary>
        /// The working set, its peak and its private size are stored independently. Nothing here
        /// checks that the peak is at least the current value.
        /// </summary>
        [DataMember(IsRequired = false, Order = 20)]
        public long WorkingSet { get; set; }

        [DataMember(IsRequired = false, Order = 21)]
        public long WorkingSetPeak { get; set; }

        [DataMember(IsRequired = false, Order = 22)]
        public long WorkingSetPrivate { get; set; }
    }
}
