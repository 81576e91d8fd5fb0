/*
 * Holds one sample of system memory usage counters as a data contract of 64-bit values. No member
 * sets an Order, so DataContractSerializer writes them in alphabetical name order. Renaming a
 * property therefore moves its element as well as renaming it.
 */
using System.Runtime.Serialization;

namespace Prisarex.Models.Hardware.Memory
{
    [DataContract(Name = ContractNamespaces.MemoryModel + nameof(MemoryUsageInfo))]
    public class MemoryUsageInfo : IMemoryUsageInfo
    {
        [DataMember(IsRequired = false)]
        public long AvailableBytes { get; set; }

        [DataMember(IsRequired = false)]
        public long CacheBytes { get; set; }

        [DataMember(IsRequired = false)]
        public long CacheBytesPeak { get; set; }

        [DataMember(IsRequired = false)]
        public long CommittedBytes { get; set; }

        [DataMember(IsRequired = false)]
        public long CommitLimit { get; set; }

        [DataMember(IsRequired = false)]
        public long PoolNonpagedBytes { get; set; }

        [DataMember(IsRequired = false)]
        public long PoolPagedBytes { get; set; }

        [DataMember(IsRequired = false)]
        public long PoolPagedResidentBytes { get; set; }

        [DataMember(IsRequired = false)]
        public long SystemCacheResidentBytes { get; set; }

        [DataMember(IsRequired = false)]
        public long SystemCodeResidentBytes { get; set; }

        [DataMember(IsRequired = false)]
        public long SystemCodeTotalBytes { get; set; }

        [DataMember(IsRequired = false)]
        public long SystemDriverResidentBytes { get; set; }

        [DataMember(IsRequired = false)]
        public long SystemDriverTotalBytes { get; set; }

        /// <summary>
        /// The only unsigned member, so the sample time cannot be negative. It stays zero when its
        /// element is absent.
        /// </summary>
        [DataMember(IsRequired = false)]
        public ulong TimestampSys100Ns { get; set; }
    }
}
