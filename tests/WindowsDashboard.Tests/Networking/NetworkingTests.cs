using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using WindowsDashboard.Modules.Networking.Controllers;
using Xunit;

namespace WindowsDashboard.Tests.Networking
{
    public class NetworkingTests
    {
        /// <summary>
        /// The Network Statistics rows join each adapter to its counters by id, and show its IPv4
        /// addresses as "address / prefix" lines. (GetNetworkInfo itself needs
        /// AddressValidLifetime, which Mono does not implement.)
        /// </summary>
        [Fact]
        public void Statistics_AreKeyedByThisMachinesAdapters_AndTheirAddressesMakeTheIpLines()
        {
            var statistics = NetworkingController.GetNetworkStatistics();
            var nics = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType == NetworkInterfaceType.Ethernet || n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211).ToArray();

            Assert.Equal(nics.Select(n => n.Id).OrderBy(id => id), statistics.Keys.OrderBy(id => id));
            foreach (var nic in nics)
            {
                var stat = statistics[nic.Id];
                Assert.Equal(stat.BytesSentPerSec + stat.BytesReceivedPerSec, stat.BytesTotalPerSec);
                var ipv4 = nic.GetIPProperties().UnicastAddresses.Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork).ToArray();
                Assert.Equal(ipv4.Select(a => $"{a.Address} / {a.IPv4Mask.GetAddressBytes().Sum(b => Convert.ToString(b, 2).Count(c => c == '1'))}"),
                    NetworkingController.AssembleIPv4InformationList(ipv4.Select(a => a.Address.ToString()).ToArray(), ipv4.Select(a => a.IPv4Mask.ToString()).ToArray(), null));
            }

            // Every machine has the loopback adapter: it has no statistics row, and its address makes one IP line.
            var loopback = NetworkInterface.GetAllNetworkInterfaces().First(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback);
            Assert.DoesNotContain(loopback.Id, statistics.Keys);
            var lo = loopback.GetIPProperties().UnicastAddresses.First(a => a.Address.Equals(IPAddress.Loopback));
            Assert.Equal(new[] { "127.0.0.1 / 8" }, NetworkingController.AssembleIPv4InformationList(new[] { lo.Address.ToString() }, new[] { lo.IPv4Mask.ToString() }, null));
        }

        /// <summary>
        /// 1,250,000 bytes a second on a 100 Mb/s link: 10% of the link; with no link speed there is
        /// no utilization (-1).
        /// </summary>
        [Fact]
        public void RateFromTwoSamples_AgainstTheLinkSpeed()
        {
            const double rate = 1250000;

            Assert.Equal(0.1, NetworkingController.GetUtilization(rate, 100000000), 9);
            Assert.Equal(-1, NetworkingController.GetUtilization(rate, 0));
            Assert.Equal("100.0 Mb/s", NetworkingController.FormatSpeed(100000000));
        }
    }
}
