/*
 * Holds one sample for a single thread, built on the shared process base, as a data contract in
 * the process namespace with Orders from 1 to 8.
 */
using System.Runtime.Serialization;
using Prisarex.Models.Base;

namespace Prisarex.Models.Processes
{
    [DataContract(Namespace = ContractNamespaces.ProcessModel)]
    public class ThreadInfo : ProcessInfoBase, IThreadInfo
    {
        [DataMember(IsRequired = false, Order = 1)]
        public string Caption { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public long ContextSwitchesPerSec { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public long IdThread { get; set; }

        /// <summary>
        /// Order 4 is not used. The gap does not change serialization, since only the relative
        /// order of members matters.
        /// </summary>
        [DataMember(IsRequired = false, Order = 5)]
        public int PriorityCurrent { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public long StartAddress { get; set; }

        [DataMember(IsRequired = false, Order = 7)]
        public int ThreadState { get; set; }

        [DataMember(IsRequired = false, Order = 8)]
        public int ThreadWaitReason { get; set; }
    }
}
