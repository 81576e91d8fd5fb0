namespace Prisarex.Models.Hardware.Network
{
    /// <summary>
    /// Contract for one network performance sample.
    /// </summary>
    public interface INetworkStatisticInfo
    {
        long BytesReceivedPerSec { get; set; }
        long BytesSentPerSec { get; set; }
        /// <summary>
        /// Total should equal received plus sent for the same sample.
        /// </summary>
        long BytesTotalPerSec { get; set; }
        string Name { get; set; }
        int OutputQueueLength { get; set; }
        int PacketsOutboundDiscarded { get; set; }
        int PacketsOutboundErrors { get; set; }
        int PacketsPerSec { get; set; }
        int PacketsReceivedDiscarded { get; set; }
        int PacketsReceivedErrors { get; set; }
        int PacketsReceivedNonUnicastPerSec { get; set; }
        int PacketsReceivedPerSec { get; set; }
        int PacketsReceivedUnicastPerSec { get; set; }
        int PacketsReceivedUnknown { get; set; }
        int PacketsSentNonUnicastPerSec { get; set; }
        int PacketsSentPerSec { get; set; }
        int PacketsSentUnicastPerSec { get; set; }
        /// <summary>
        /// 100-nanosecond timestamp; two samples' difference gives the interval for rates.
        /// </summary>
        ulong TimestampSys100Ns { get; set; }
    }
}
