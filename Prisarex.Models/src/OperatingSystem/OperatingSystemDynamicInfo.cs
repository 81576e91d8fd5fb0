/*
 * Holds the operating-system values that change while it runs, free memory, paging-file space and
 * the process count, as a data contract with optional members.
 */
using System.Runtime.Serialization;

namespace Prisarex.Models.OperatingSystem
{
    [DataContract(Name = ContractNamespaces.OperatingSystemModel + nameof(OperatingSystemDynamicInfo))]
    public class OperatingSystemDynamicInfo : IOperatingSystemDynamicInfo
    {
        [DataMember(IsRequired = false, Order = 4)]
        public long FreePhysicalMemory { get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public long FreeSpaceInPagingFiles { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public long FreeVirtualMemory { get; set; }

        [DataMember(IsRequired = false, Order = 12)]
        public long SizeStoredInPagingFiles { get; set; }

        /// <summary>
        /// Order 2 places this member first when written, ahead of the memory values at Orders 4 to
        /// 12.
        /// </summary>
        [DataMember(IsRequired = false, Order = 2)]
        public int NumberOfProcesses { get; set; }
    }
}
