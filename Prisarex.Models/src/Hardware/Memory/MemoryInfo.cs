/*
 * Describes installed memory as overall totals plus a list of per-slot records, in a data-contract
 * form whose members are all optional on input.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Prisarex.Models.Base;

namespace Prisarex.Models.Hardware.Memory
{
    [DataContract(Name = ContractNamespaces.MemoryModel + nameof(MemoryInfo))]
    public class MemoryInfo : IMemoryInfo
    {
        public MemoryInfo()
        {
            // Starts as an empty list rather than null. A serializer that skips constructors, as
            // DataContractSerializer does, leaves it null when the element is absent.
            Slots = new List<IMemorySlotInfo>();
        }

        [DataMember(IsRequired = false, Order = 1)]
        public long MaximumMemory { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public long TotalMemory { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public int TotalSlots { get; set; }

        [DataMember(IsRequired = false)]
        public IList<IMemorySlotInfo> Slots { get; set; }
    }
}
