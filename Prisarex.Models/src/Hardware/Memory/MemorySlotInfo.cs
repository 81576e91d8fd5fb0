/*
 * Holds the details of one memory slot as a data contract, one entry of the memory summary's Slots
 * list. Each property is optional, so a missing element leaves its default of null or zero.
 */
using System.Runtime.Serialization;
using Prisarex.Models.Base;

namespace Prisarex.Models.Hardware.Memory
{
    [DataContract(Name = ContractNamespaces.MemoryModel + nameof(MemorySlotInfo))]
    public class MemorySlotInfo : IMemorySlotInfo
    {
        /// <summary>
        /// The Order values 1 to 9 fix the element sequence, which matches the alphabetical order
        /// of the property names.
        /// </summary>
        [DataMember(IsRequired = false, Order = 1)]
        public string BankLabel { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public long Capacity { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public long ConfiguredClockSpeed { get; set; }
        
        [DataMember(IsRequired = false, Order = 4)]
        public long ConfiguredVoltage { get; set; }
        
        [DataMember(IsRequired = false, Order = 5)]
        public string DeviceLocator { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public string Manufacturer { get; set; }

        [DataMember(IsRequired = false, Order = 7)]
        public string PartNumber { get; set; }

        [DataMember(IsRequired = false, Order = 8)]
        public long Speed { get; set; }

        [DataMember(IsRequired = false, Order = 9)]
        public string Tag { get; set; }
    }
}
