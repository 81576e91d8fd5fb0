/*
 * Reads per-interface network counters from Win32_PerfRawData_Tcpip_NetworkInterface through a
 * query builder. It maps byte, packet, discard and error counts plus a timestamp onto
 * INetworkStatisticInfo. With no device name every interface is returned; a name narrows the query
 * to one instance. The values are read once at construction.
 */
using System;
using System.Management;
using static Prisarex.Models.Enums;
using Prisarex.Models.Hardware.Network;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Network
{
    /// <summary>
    /// System NIC statistics
    /// </summary>
    public sealed class NetworkStatisticInfoProvider : WmiPullModelBase<INetworkStatisticInfo, NetworkStatisticInfo>, INetworkStatisticInfoProvider
    {
        public NetworkStatisticInfoProvider(ManagementScope ms, string deviceName = "")
            : base(ms, true)
        {
            // A raw-data class returns counter values as stored, so the PerSec-named properties
            // hold raw counter values rather than ready per-second rates. Timestamp_Sys100NS, in
            // 100-nanosecond units, is fetched in the same query so that two samples can be set
            // against each other.
            this.WmiClass = "Win32_PerfRawData_Tcpip_NetworkInterface";
            this.Id = deviceName;

            this.QueryBuilder = new WmiQueryBuilder<INetworkStatisticInfo>(this.WmiClass, false, 0)
                    .AddProperty(n => n.BytesReceivedPerSec, nameof(INetworkStatisticInfo.BytesReceivedPerSec))
                    .AddProperty(n => n.BytesSentPerSec, nameof(INetworkStatisticInfo.BytesSentPerSec))
                    .AddProperty(n => n.BytesTotalPerSec, nameof(INetworkStatisticInfo.BytesTotalPerSec))
                    .AddProperty(n => n.Name, nameof(INetworkStatisticInfo.Name))
                    .AddProperty(n => n.PacketsOutboundDiscarded, nameof(INetworkStatisticInfo.PacketsOutboundDiscarded))
                    .AddProperty(n => n.PacketsOutboundErrors, nameof(INetworkStatisticInfo.PacketsOutboundErrors))
                    .AddProperty(n => n.PacketsPerSec, nameof(INetworkStatisticInfo.PacketsPerSec))
                    .AddProperty(n => n.PacketsReceivedDiscarded, nameof(INetworkStatisticInfo.PacketsReceivedDiscarded))
                    .AddProperty(n => n.PacketsReceivedErrors, nameof(INetworkStatisticInfo.PacketsReceivedErrors))
                    .AddProperty(n => n.PacketsReceivedNonUnicastPerSec, nameof(INetworkStatisticInfo.PacketsReceivedNonUnicastPerSec))
                    .AddProperty(n => n.PacketsReceivedPerSec, nameof(INetworkStatisticInfo.PacketsReceivedPerSec))
                    .AddProperty(n => n.PacketsReceivedUnicastPerSec, nameof(INetworkStatisticInfo.PacketsReceivedUnicastPerSec))
                    .AddProperty(n => n.PacketsReceivedUnknown, nameof(INetworkStatisticInfo.PacketsReceivedUnknown))
                    .AddProperty(n => n.PacketsSentNonUnicastPerSec, nameof(INetworkStatisticInfo.PacketsSentNonUnicastPerSec))
                    .AddProperty(n => n.PacketsSentPerSec, nameof(INetworkStatisticInfo.PacketsSentPerSec))
                    .AddProperty(n => n.PacketsSentUnicastPerSec, nameof(INetworkStatisticInfo.PacketsSentUnicastPerSec))
                    .AddProperty(n => n.TimestampSys100Ns, "Timestamp_Sys100NS");

            // The filter is on Name, so deviceName must be the counter instance name exactly as
            // WMI reports it. An empty name, the default, returns every interface.
            if (!String.IsNullOrEmpty(this.Id))
            {
                // Backslashes are doubled before quotes are escaped, so the added escapes are not
                // doubled again. For example, a name A\B becomes Name='A\\B' and a name a'b
                // becomes Name='a\'b'.
                var name = this.Id.Replace("\\", "\\\\").Replace("'", "\\'");
                this.QueryBuilder.AddClause($"Name='{name}'");
            }
            this.Update();
        }
    }
}
