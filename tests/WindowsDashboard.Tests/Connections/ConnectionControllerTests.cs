using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using WindowsDashboard.Assets.Constants;
using WindowsDashboard.Modules.Connections.Controllers;
using WindowsDashboard.Tests.Libraries;
using Xunit;

namespace WindowsDashboard.Tests.Connections
{
    public class ConnectionControllerTests
    {
        private static readonly int Pid = Process.GetCurrentProcess().Id;

        private static void WithConnection(System.Action<TcpListener, TcpClient> check)
        {
            Stubs.OnPath();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (var client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                using (listener.AcceptTcpClient()) check(listener, client);
            }
            listener.Stop();
        }

        [Fact]
        public void Lists_this_process_listener_and_connection_from_netstat()
        {
            WithConnection((listener, client) =>
            {
                var all = ConnectionController.GetNetworkConnections();
                var listen = all.Single(c => c.Local == listener.LocalEndpoint.ToString() && c.State == TcpState.Listen);
                Assert.Equal(Pid, listen.ProcessId);
                Assert.Equal(0, listen.ForeignRaw);
                Assert.Equal("Listen", listen.StateFormatted);
                var established = all.Single(c => c.Local == client.Client.LocalEndPoint.ToString());
                Assert.Equal("TCP", established.Protocol);
                Assert.Equal(TcpState.Established, established.State);
                Assert.Equal(listener.LocalEndpoint.ToString(), established.Foreign);
                Assert.Equal(Pid, established.ProcessId);
            });
        }

        [Fact]
        public void Lists_only_the_connections_of_one_process()
        {
            WithConnection((listener, client) =>
            {
                var mine = ConnectionController.GetNetworkConnections(Pid);
                Assert.All(mine, c => Assert.Equal(Pid, c.ProcessId));
                Assert.Contains(mine, c => c.Local == listener.LocalEndpoint.ToString() && c.State == TcpState.Listen);
                Assert.Contains(mine, c => c.Local == client.Client.LocalEndPoint.ToString() && c.State == TcpState.Established);
            });
        }

        [Fact]
        public void Takes_the_ip_from_a_netstat_address()
        {
            Assert.Equal("10.1.2.3", ConnectionController.GetIpFromNetstatAddress("10.1.2.3:443"));
            Assert.Equal("fe80::1", ConnectionController.GetIpFromNetstatAddress("[fe80::1]:80"));
            Assert.Equal("", ConnectionController.GetIpFromNetstatAddress("*:*"));
        }

        [Fact]
        public void Describes_tcp_states_by_their_own_text()
        {
            Assert.Equal(NetworkingConstants.TcpSynSend, ConnectionController.GetTcpStateDescription(TcpState.SynSent));
            Assert.Equal(NetworkingConstants.TcpTimedWait, ConnectionController.GetTcpStateDescription(TcpState.TimeWait));
            Assert.Equal(NetworkingConstants.TcpCloseWait, ConnectionController.GetTcpStateDescription(TcpState.CloseWait));
            Assert.Equal("", ConnectionController.GetTcpStateDescription(TcpState.Unknown));
            Assert.Equal("Fin Wait 1", ConnectionController.GetTcpStateFriendlyText(TcpState.FinWait1));
            Assert.Equal("Close Wait", ConnectionController.GetTcpStateFriendlyText(TcpState.CloseWait));
        }
    }
}
