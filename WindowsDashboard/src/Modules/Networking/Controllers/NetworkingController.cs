using System;
using System.Collections.Generic;
using System.Linq;
using Prisarex.Models.Hardware.Network;
using Prisarex.WMI.SystemInformation;

namespace WindowsDashboard.Modules.Networking.Controllers
{
    /// <summary>
    /// This class provides static helper methods for gathering network statistics
    /// and configuration information.
    /// </summary>
    public static class NetworkingController
    {
        /// <summary>
        /// These values follow the Win32_NetworkAdapter NetConnectionStatus codes, so adapters from
        /// this class and from WMI report status the same way.
        /// </summary>
        const int NetConnectionStatusDisconnected = 0;
        const int NetConnectionStatusConnected = 2;

        /// <summary>Retrieves an array of INetworkInfo objects, which represent the system's network adapter information.</summary>
        /// <returns>An array of INetworkInfo objects, which represent the system's network adapter information..</returns>
        public static INetworkInfo[] GetNetworkInfo()
        {
            var networkInfoCol = new List<INetworkInfo>();

            // build an interface with requested info from the .NET framework...
            foreach (var nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                                           .Where(x => x.OperationalStatus != System.Net.NetworkInformation.OperationalStatus.Unknown &&
                                                       (x.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet || 
                                                        x.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211)))
            {
                var physicalAddress = nic.GetPhysicalAddress();

                var ipProps = nic.GetIPProperties();
                // Only IPv4 addresses are kept, so IpAddress and IpSubnet stay the same length and
                // order for AssembleIPv4InformationList.
                var unicastAddresses = ipProps.UnicastAddresses.Where(a => a.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToArray();
                var unicastAddress = unicastAddresses.FirstOrDefault();
                var gatewayAddresses = ipProps.GatewayAddresses.Where(a => a.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                var dnsServerAddresses = ipProps.DnsAddresses.Where(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                var dhcpAddresses = ipProps.DhcpServerAddresses.Where(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToArray();

                var nicInfo = new NetworkInfo
                {
                    AdapterId = nic.Id,
                    NetworkAdapterInfo = new NetworkAdapterInfo
                    {
                        AdapterTypeId = (int)nic.NetworkInterfaceType,
                        Name = nic.Description,
                        MacAddress = string.Join(":", physicalAddress.GetAddressBytes().Select(b => b.ToString("X2"))),
                        NetConnectionId = nic.Name,
                        Speed = nic.Speed,
                        NetConnectionStatus = OperationalStatusToNetConnectionStatus(nic.OperationalStatus)
                    },
                    NetworkAdapterConfigurationInfo = new NetworkAdapterConfigurationInfo
                    {
                        IpAddress = unicastAddresses.Select(x => x.Address.ToString()).ToArray(),
                        IpSubnet = unicastAddresses.Select(x => x.IPv4Mask.ToString()).ToArray(),
                        DefaultIpGateway = gatewayAddresses.Select(x => x.Address.ToString()).ToArray(),
                        DnsDomainSuffixSearchOrder = new[] { ipProps.DnsSuffix },
                        DnsServerSearchOrder = dnsServerAddresses.Select(x => x.ToString()).ToArray(),
                        DnsDomain = ipProps.DnsSuffix,
                        DnsHostName = Environment.MachineName,
                        DhcpEnabled = (dhcpAddresses.Any()),
                        DhcpLeaseExpires = unicastAddress?.AddressValidLifetime == null ? DateTime.MinValue : DateTime.UtcNow.Add(TimeSpan.FromSeconds(unicastAddress.AddressValidLifetime)).ToLocalTime(),
                        DhcpServer = dhcpAddresses.Any() ? dhcpAddresses[0].ToString() : "",
                    }
                };

                networkInfoCol.Add(nicInfo);
            }

            return networkInfoCol.ToArray();
        }

        /// <summary>Retrieves a collection of INetworkStatisticInfo objects, describing the status/performance of the system's network adapter(s).</summary>
        /// <returns>A collection of INetworkStatisticInfo objects, describing the status/performance of the system's network adapter(s).</returns>
        public static IDictionary<string, INetworkStatisticInfo> GetNetworkStatistics()
        {
            var dict = new Dictionary<string, INetworkStatisticInfo>();

            // This filter has no operational-status check, so it can return adapters that
            // GetNetworkInfo leaves out; callers matching by Id must allow for keys with no info
            // entry.
            foreach (var nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                                           .Where(x => x.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet || 
                                                       x.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211))
            {
                var stats = nic.GetIPv4Statistics();

                var interfaceInfo = new NetworkStatisticInfo
                {
                    BytesSentPerSec = stats.BytesSent,
                    BytesReceivedPerSec = stats.BytesReceived,
                    BytesTotalPerSec = stats.BytesSent + stats.BytesReceived,
                    PacketsSentUnicastPerSec = (int)stats.UnicastPacketsSent,
                    PacketsSentNonUnicastPerSec = (int)stats.NonUnicastPacketsSent,
                    PacketsSentPerSec = (int)stats.UnicastPacketsSent + (int)stats.NonUnicastPacketsSent,
                    PacketsReceivedUnicastPerSec = (int)stats.UnicastPacketsReceived,
                    PacketsReceivedNonUnicastPerSec = (int)stats.NonUnicastPacketsReceived,
                    PacketsReceivedUnknown = (int)stats.IncomingUnknownProtocolPackets,
                    PacketsReceivedPerSec = (int)stats.UnicastPacketsReceived + (int)stats.NonUnicastPacketsReceived + (int)stats.IncomingUnknownProtocolPackets,
                    PacketsOutboundDiscarded = (int)stats.OutgoingPacketsDiscarded,
                    PacketsOutboundErrors = (int)stats.OutgoingPacketsWithErrors,
                    PacketsReceivedDiscarded = (int)stats.IncomingPacketsDiscarded,
                    PacketsReceivedErrors = (int)stats.IncomingPacketsWithErrors,
                    OutputQueueLength = (int)stats.OutputQueueLength,
                    TimestampSys100Ns = (ulong)DateTime.UtcNow.Ticks
                };

                // Add throws on a duplicate adapter Id.
                dict.Add(nic.Id, interfaceInfo);
            }

            return dict;
        }

        /// <summary>Nicely formats the provided format using a "best fit" method.</summary>
        /// <param name="speed">The bandwidth of a network adapter, in bits per second.</param>
        /// <returns></returns>
        public static string FormatSpeed(long speed)
        {
            // The unit is picked by the digit count, not by comparison, so it fails for negative
            // speeds: -5000 has five characters and shows "-0.0 Mb/s". Example: 100000000 has nine
            // digits, so it shows "100.0 Mb/s".
            if (speed.ToString().Length >= System.Convert.ToString(1000000000).Length)
            {
                // giga...
                return string.Format("{0} Gb/s", (speed / 1000.0 / 1000.0 / 1000.0).ToString("0.0"));
            }
            else if (speed.ToString().Length >= System.Convert.ToString(1000000).Length)
            {
                // mega...
                return string.Format("{0} Mb/s", (speed / 1000.0 / 1000.0).ToString("0.0"));
            }
            else if (speed.ToString().Length >= System.Convert.ToString(1000).Length)
            {
                // kilo...
                return string.Format("{0} Kb/s", (speed / 1000.0).ToString("0.0"));
            }

            // Speeds below 1000 bits per second, including zero, show as "(none)".
            return "(none)";
        }

        /// <summary>
        /// Share of the link in use: the byte rate in bits over the link speed in bits per second,
        /// e.g. 12,500,000 bytes/s on a 1 Gb/s link gives 0.1. An unknown speed (0 or less) gives -1.
        /// </summary>
        public static double GetUtilization(double bytesPerSec, long speed)
        {
            return speed > 0 ? bytesPerSec * 8 / speed : -1;
        }

        /// <summary>Formats the ipv4 address(es) of the specified network adapter from the provided string[]'s.</summary>
        /// <param name="ip">A string[] of ip-address(es).</param>
        /// <param name="subnet">A string[] of subnets.</param>
        /// <param name="gateway">A string[] of gateway ip address(es).</param>
        /// <returns>A string[] of pre-formatted lines, noting the pertinent ipv4 networking information.</returns>
        public static string[] AssembleIPv4InformationList(string[] ip, string[] subnet, string[] gateway)
        {
            var ipList = new List<string>();

            if (ip == null || subnet == null)
                return new string[] { };

            // subnet must be at least as long as ip, or indexing it throws; gateway may be shorter
            // and is then left off.
            for (int loop = 0; loop < ip.Length; loop++)
            {
                // A colon marks an IPv6 address, which is skipped while the index still advances,
                // so ip and subnet stay aligned by position.
                if (!ip[loop].Contains(":"))
                {
                    // remove ipv6 clutter...
                    var line = string.Format("{0} / {1}",
                        ip[loop],
                        GetBitsFromSubnetMask(subnet[loop]));

                    if (gateway != null && gateway.Length > loop && !string.IsNullOrEmpty(gateway[loop]))
                        line += string.Format(" / {0}", gateway[loop]);

                    ipList.Add(line);
                }
            }

            return ipList.ToArray();
        }

        /// <summary>Assembles the DNS server address(es) list in a printable state.</summary>
        /// <param name="dns">A string[] of DNS ip-address(es).</param>
        /// <returns>A new-line separated concatenation of dns server addresses.</returns>
        public static string AssembleDnsServerList(string[] dns)
        {
            var dnsDisplay = "";
            if (dns == null)
                return dnsDisplay;

            // Entries are joined with "\n" and no trailing newline; an empty array gives an empty
            // string.
            for (int loop = 0; loop < dns.Length; loop++)
            {
                dnsDisplay += dns[loop];

                if (loop < dns.Length - 1)
                    dnsDisplay += "\n";
            }
            return dnsDisplay;
        }

        /// <summary>Assembles the DNS suffix search order into a printable state.</summary>
        /// <param name="suffixes">A string[] of DNS suffixes.</param>
        /// <returns>A new-line separated concatenation of dns suffixes.</returns>
        public static string AssembleDnsSuffixSearchOrderList(string[] suffixes)
        {
            var suffixDisplay = "";
            if (suffixes == null)
                return suffixDisplay;

            for (int loop = 0; loop < suffixes.Length; loop++)
            {
                suffixDisplay += suffixes[loop];

                if (loop < suffixes.Length - 1)
                    suffixDisplay += "\n";
            }
            return suffixDisplay;
        }

        /// <summary>Gets the Ip host address of an network connection</summary>
        /// <param name="machine">Name of the machine.</param>
        /// <returns></returns>
        public static string GetIpAddressOfHost(string machine)
        {
            // Returns an empty string when the name does not resolve or has no IPv4 address;
            // errors are swallowed.
            string ip = "";
            try
            {
                var ipAddress = System.Net.Dns.GetHostAddresses(machine).FirstOrDefault(x => x.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                if (ipAddress != null)
                    ip = ipAddress.ToString();
            }
            catch { }
            return ip;
        }

        /// <summary>Gets the ip address and dns host name via WMI.</summary>
        /// <param name="machine">The machine.</param>
        /// <param name="ms">The ms.</param>
        /// <returns>A string[2] containing the ip address and dns host name of the specified machine.</returns>
        public static string[] GetIpAndDns(string machine, System.Management.ManagementScope ms)
        {
            var store = new String[2];

            // The local machine is recognised only by an exact, case-sensitive match of
            // "localhost" or the machine name.
            if (machine != "localhost" && machine != Environment.MachineName)
            {
                var sysInfo = new SystemInfoProvider(ms);

                try
                {
                    store[0] = GetIpAddressOfHost(machine);
                    sysInfo.Refresh();

                    // On any failure, including an empty result, the remaining slots stay null,
                    // and the provider is still disposed.
                    var info = sysInfo.Results[0];
                    store[1] = string.Format("{0}.{1}", info.DnsHostName, info.Domain);
                }
                catch { }
                finally
                {
                    sysInfo.Dispose();
                }
            }
            else
            {
                store[0] = "127.0.0.1";
                store[1] = "localhost";
            }

            return store;
        }

        /// <summary>Calculates the number of bits set in a network subnet mask.</summary>
        /// <param name="mask">The subnet mask, formatted 0.0.0.0.</param>
        /// <returns>An integer representing the number of bits set in the provided subnet mask.</returns>
        public static int GetBitsFromSubnetMask(string mask)
        {
            int bits = 0;

            // Each octet must parse as a byte, so an empty, non-numeric or over-255 octet throws
            // FormatException or OverflowException.
            foreach (var octet in mask.Split('.'))
            {
                var value = byte.Parse(octet);

                // count the set bits of the octet...
                while (value != 0)
                {
                    bits += value & 1;
                    value >>= 1;
                }
            }
            return bits;
        }

        #region Mappers
        /// <summary>
        /// Only Up maps to connected; every other status, including Testing, Dormant and
        /// LowerLayerDown, is reported as disconnected.
        /// </summary>
        private static int OperationalStatusToNetConnectionStatus(System.Net.NetworkInformation.OperationalStatus status)
        {
            switch (status)
            {
                case System.Net.NetworkInformation.OperationalStatus.Up:
                    return NetConnectionStatusConnected;
            }

            return NetConnectionStatusDisconnected;
        }

        #endregion
    }
}
