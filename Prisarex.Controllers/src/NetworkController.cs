/*
 * Network helpers: list the local machine's IPv4 addresses as strings, and check whether a TCP
 * connection to a host and port succeeds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Prisarex.Controllers
{
    public static class NetworkController
    {
        public static List<string> GetIpAddresses()
        {
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            return host.AddressList.Where(ip => ip.AddressFamily == AddressFamily.InterNetwork).Select(ip => ip.ToString()).ToList();
        }

        /// <summary>
        /// The port counts as open only if the connect succeeds; a SocketException (refused,
        /// unreachable, unresolved host) yields false, while other exceptions still propagate.
        /// </summary>
        public static bool TestPort(string machine, int port)
        {
            bool isOpen = false;
            try
            {
                new TcpClient(machine, port).Close();

                isOpen = true;
            }
            catch (SocketException)
            {
            }

            return isOpen;
        }
    }
}
