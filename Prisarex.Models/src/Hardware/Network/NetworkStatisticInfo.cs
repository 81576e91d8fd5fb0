/*
 * Holds one sample of a network interface's throughput and packet counters as a data contract,
 * keyed by Name. Byte rates are 64-bit longs, while packet counts and rates are 32-bit ints. A
 * packet value above int.MaxValue (2,147,483,647) therefore cannot be stored in these properties.
 */
using System.Runtime.Serialization;
using Prisarex.Models.Base;

namespace Prisarex.Models.Hardware.Network
{
    [DataContract(Name = ContractNamespaces.NetworkModel + nameof(NetworkStatisticInfo))]
    public class NetworkStatisticInfo : INetworkStatisticInfo
    {
        /// <summary>
        /// With no Order set, elements are written in alphabetical order of the property names.
        /// </summary>
        [DataMember(IsRequired = false)]
        public long BytesReceivedPerSec { get; set; }

        [DataMember(IsRequired = false)]
        public long BytesSentPerSec { get; set; }

        /// <summary>
        /// Stored on its own. Nothing here keeps it equal to the sum of the received and sent byte
        /// rates.
        /// </summary>
        [DataMember(IsRequired = false)]
        public long BytesTotalPerSec { get; set; }

        [DataMember(IsRequired = false)]
        public string Name { get; set; }

        [DataMember(IsRequired = false)]
        public int OutputQueueLength { get; set; }

        [DataMember(IsRequired = false)]
        public int PacketsOutboundDiscarded { get; set; }

        [DataMember(IsRequired = false)]
        public int PacketsOutboundErrors { get; set; }

        [DataMember(IsRequired = false)]
        public int PacketsPerSec { get; set; }

        [DataMember(IsRequired = false)]
        public int PacketsReceivedDiscarded { get; set; }

        [DataMember(IsRequired = false)]
        public int PacketsReceivedErrors { get; set; }

        [DataMember(IsRequired = false)]
        public int PacketsReceivedNonUnicastPerSec { get; set; }

        [DataMember(IsRequired = false)]
        public int PacketsReceivedPerSec { get; set; }

        [DataMember(IsRequired = false)]
        public int PacketsReceivedUnicastPerSec { get; set; }

        [DataMember(IsRequired = false)]
        public int PacketsReceivedUnknown { get; set; }

        [DataMember(IsRequired = false)]
        public int PacketsSentNonUnicastPerSec { get; set; }

        [DataMember(IsRequired = false)]
        public int PacketsSentPerSec { get; set; }

        [DataMember(IsRequired = false)]
        public int PacketsSentUnicastPerSec { get; set; }

        /// <summary>
        /// Unsigned 64-bit sample time. It stays zero when the element is missing.
        /// </summary>
        [DataMember(IsRequired = false)]
        public ulong TimestampSys100Ns { get; set; }
    }
}
