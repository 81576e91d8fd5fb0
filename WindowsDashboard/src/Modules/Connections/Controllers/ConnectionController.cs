using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using WindowsDashboard.Assets.Constants;
using WindowsDashboard.Modules.Connections.Models;

namespace WindowsDashboard.Modules.Connections.Controllers
{
    /// <summary>
    /// This machine's TCP and UDP connections, read from the output of `netstat -ano`, and the texts
    /// for their TCP states.
    /// </summary>
    public static class ConnectionController
    {
        public static IConnectionModel[] GetNetworkConnections()
        {
            var output = Prisarex.Controllers.ProcessController.ExecuteProcess("netstat", "-ano");
            var list   = new List<IConnectionModel>();
            foreach (var line in output.Split('\n'))
            {
                // TCP rows: proto, local, foreign, state, pid; UDP rows have no state.
                var f = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 4 || (f[0] != "TCP" && f[0] != "UDP")) continue;
                int pid;
                if (!int.TryParse(f[f.Length - 1], out pid)) continue;
                TcpState state;
                if (f.Length < 5 || !Enum.TryParse(f[3].Replace("_", "").Replace("LISTENING", "LISTEN"), true, out state))
                    state = TcpState.Unknown;
                list.Add(new ConnectionModel
                {
                    Protocol   = f[0],
                    Local      = f[1],
                    LocalRaw   = GetRawAddress(f[1]),
                    Foreign    = f[2],
                    ForeignRaw = GetRawAddress(f[2]),
                    State      = state,
                    ProcessId  = pid
                });
            }
            return list.ToArray();
        }

        public static IConnectionModel[] GetNetworkConnections(int pid)
        {
            return GetNetworkConnections().Where(c => c.ProcessId == pid).ToArray();
        }

        /// <summary>
        /// "1.2.3.4:80" gives "1.2.3.4" and "[fe80::1]:80" gives "fe80::1"; "" when there is no address.
        /// </summary>
        public static string GetIpFromNetstatAddress(string address)
        {
            var i = address?.LastIndexOf(':') ?? -1;
            if (i <= 0) return "";
            var ip = address.Substring(0, i).Trim('[', ']');
            IPAddress parsed;
            return IPAddress.TryParse(ip, out parsed) ? ip : "";
        }

        /// <summary>
        /// The last four bytes of the address and the port in one number, so addresses sort by value;
        /// 0 for "0.0.0.0:0", "[::]:0" and "*:*".
        /// </summary>
        private static long GetRawAddress(string address)
        {
            IPAddress ip;
            if (!IPAddress.TryParse(GetIpFromNetstatAddress(address), out ip)) return 0;
            int port;
            int.TryParse(address.Substring(address.LastIndexOf(':') + 1), out port);
            var b = ip.GetAddressBytes();
            var n = b.Length - 4;
            return (long)(uint)(b[n] << 24 | b[n + 1] << 16 | b[n + 2] << 8 | b[n + 3]) << 16 | (uint)port;
        }

        public static string GetTcpStateDescription(TcpState state)
        {
            switch (state)
            {
                case TcpState.CloseWait:   return NetworkingConstants.TcpCloseWait;
                case TcpState.Closed:      return NetworkingConstants.TcpClosed;
                case TcpState.Established: return NetworkingConstants.TcpEstablished;
                case TcpState.FinWait1:    return NetworkingConstants.TcpFinWait1;
                case TcpState.FinWait2:    return NetworkingConstants.TcpFinWait2;
                case TcpState.LastAck:     return NetworkingConstants.TcpLastAck;
                case TcpState.Listen:      return NetworkingConstants.TcpListen;
                case TcpState.SynReceived: return NetworkingConstants.TcpSynReceived;
                case TcpState.SynSent:     return NetworkingConstants.TcpSynSend;
                case TcpState.TimeWait:    return NetworkingConstants.TcpTimedWait;
                default:                   return "";
            }
        }

        /// <summary>
        /// The state's name in words: "Close Wait", "Fin Wait 1", "Listen".
        /// </summary>
        public static string GetTcpStateFriendlyText(TcpState state)
        {
            return Regex.Replace(state.ToString(), "(?<=[a-z])(?=[A-Z0-9])", " ");
        }
    }
}
