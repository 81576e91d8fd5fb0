using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using Prisarex.Models.Sessions;

namespace Prisarex.NativeMethods.Extensions.TerminalServices
{
    /// <summary>
    /// Lists and acts on the sessions of a terminal server (wtsapi32). An empty server name, this
    /// machine's name or one of its addresses means this machine. Failures throw a Win32Exception.
    /// </summary>
    public static class TerminalServicesHelper
    {
        #region Texts

        /// <summary>
        /// WTS_CONNECTSTATE_CLASS; the names, without the WTS prefix, are the ConnectionState texts.
        /// </summary>
        internal enum ConnectState
        {
            Active,
            Connected,
            ConnectQuery,
            Shadow,
            Disconnected,
            Idle,
            Listen,
            Reset,
            Down,
            Init
        }

        private const int ProtocolConsole = 0;

        /// <summary>
        /// Builds the session from its WTSINFO, client name and protocol. ConnectTime is UTC, the
        /// last input time local; a zero time gives DateTime.MinValue and a zero idle time.
        /// IsLocal marks the console session, the one at the machine itself.
        /// </summary>
        internal static SessionInfo ToSessionInfo(WtsInfo info, string clientName, int protocolType)
        {
            return new SessionInfo
            {
                SessionId = info.SessionId,
                ConnectionState = ((ConnectState)info.State).ToString(),
                WindowStationName = info.WinStationName,
                DomainName = info.Domain,
                UserName = info.UserName,
                UserAccount = string.IsNullOrEmpty(info.UserName)
                    ? null
                    : string.IsNullOrEmpty(info.Domain) ? info.UserName : info.Domain + "\\" + info.UserName,
                ClientName = clientName,
                IsLocal = protocolType == ProtocolConsole,
                ConnectTime = info.ConnectTime == 0 ? DateTime.MinValue : DateTime.FromFileTimeUtc(info.ConnectTime),
                LastInputTime = info.LastInputTime == 0 ? DateTime.MinValue : DateTime.FromFileTime(info.LastInputTime),
                IdleTime = info.LastInputTime == 0 ? TimeSpan.Zero : TimeSpan.FromTicks(info.CurrentTime - info.LastInputTime),
                IncomingBytes = info.IncomingBytes,
                OutgoingBytes = info.OutgoingBytes,
                IncomingFrames = info.IncomingFrames,
                OutgoingFrames = info.OutgoingFrames,
                IncomingCompressedBytes = info.IncomingCompressedBytes,
                OutgoingCompressedBytes = info.OutgoingCompressedBytes
            };
        }

        #endregion

        #region Public methods

        public static ISessionInfo[] GetSessions(string server)
        {
            return WithServer(server, h =>
            {
                if (!WTSEnumerateSessions(h, 0, 1, out var list, out var count))
                    throw new Win32Exception();

                var sessions = new List<ISessionInfo>();
                try
                {
                    var size = Marshal.SizeOf(typeof(WtsSessionInfo));
                    for (var i = 0; i < count; i++)
                    {
                        var entry = (WtsSessionInfo)Marshal.PtrToStructure(
                            new IntPtr(list.ToInt64() + i * size), typeof(WtsSessionInfo));
                        var info = default(WtsInfo);
                        var clientName = "";
                        var protocol = 0;
                        Query(h, entry.SessionId, WtsSessionInfoClass, p => info = (WtsInfo)Marshal.PtrToStructure(p, typeof(WtsInfo)));
                        Query(h, entry.SessionId, WtsClientName, p => clientName = Marshal.PtrToStringUni(p));
                        Query(h, entry.SessionId, WtsClientProtocolType, p => protocol = Marshal.ReadInt16(p));
                        info.SessionId = entry.SessionId;
                        info.State = entry.State;
                        info.WinStationName = entry.WinStationName;
                        sessions.Add(ToSessionInfo(info, clientName, protocol));
                    }
                }
                finally
                {
                    WTSFreeMemory(list);
                }

                return sessions.ToArray();
            });
        }

        /// <summary>
        /// Shows an OK message box in the session and returns without waiting for an answer.
        /// </summary>
        public static void TransmitMessage(string server, int sessionId, string title, string message)
        {
            WithServer(server, h => WTSSendMessage(h, sessionId, title, title.Length * 2, message, message.Length * 2, 0, 0, out _, false));
        }

        public static void Disconnect(string server, int sessionId)
        {
            WithServer(server, h => WTSDisconnectSession(h, sessionId, false));
        }

        public static void Logoff(string server, int sessionId)
        {
            WithServer(server, h => WTSLogoffSession(h, sessionId, false));
        }

        #endregion

        #region Native calls

        /// <summary>
        /// This machine, by an empty name, its own name or one of its own addresses, is opened
        /// through the current-server handle; any other name through WTSOpenServer.
        /// </summary>
        private static T WithServer<T>(string server, Func<IntPtr, T> action)
        {
            var local = string.IsNullOrEmpty(server) || server.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase) ||
                        IPAddress.TryParse(server, out var address) && NetworkInterface.GetAllNetworkInterfaces()
                            .Any(n => n.GetIPProperties().UnicastAddresses.Any(u => u.Address.Equals(address)));
            var h = local ? IntPtr.Zero : WTSOpenServer(server);
            try
            {
                return action(h);
            }
            finally
            {
                if (!local)
                    WTSCloseServer(h);
            }
        }

        /// <summary>
        /// Runs a call that reports failure by returning false; a failure throws its Win32Exception.
        /// </summary>
        private static void WithServer(string server, Func<IntPtr, bool> action)
        {
            if (!WithServer<bool>(server, action))
                throw new Win32Exception();
        }

        private static void Query(IntPtr server, int sessionId, int infoClass, Action<IntPtr> read)
        {
            if (!WTSQuerySessionInformation(server, sessionId, infoClass, out var buffer, out _))
                return;
            try
            {
                read(buffer);
            }
            finally
            {
                WTSFreeMemory(buffer);
            }
        }

        private const int WtsClientName = 10;
        private const int WtsClientProtocolType = 16;
        private const int WtsSessionInfoClass = 24;

        /// <summary>WTS_SESSION_INFOW.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WtsSessionInfo
        {
            public int SessionId;
            public string WinStationName;
            public int State;
        }

        /// <summary>WTSINFOW; the times are FILETIMEs.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct WtsInfo
        {
            public int State;
            public int SessionId;
            public uint IncomingBytes;
            public uint OutgoingBytes;
            public uint IncomingFrames;
            public uint OutgoingFrames;
            public uint IncomingCompressedBytes;
            public uint OutgoingCompressedBytes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string WinStationName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)] public string Domain;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)] public string UserName;
            public long ConnectTime;
            public long DisconnectTime;
            public long LastInputTime;
            public long LogonTime;
            public long CurrentTime;
        }

        [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "WTSOpenServerW")]
        private static extern IntPtr WTSOpenServer(string serverName);

        [DllImport("wtsapi32.dll")]
        private static extern void WTSCloseServer(IntPtr server);

        [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "WTSEnumerateSessionsW")]
        private static extern bool WTSEnumerateSessions(IntPtr server, int reserved, int version, out IntPtr sessions, out int count);

        [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "WTSQuerySessionInformationW")]
        private static extern bool WTSQuerySessionInformation(IntPtr server, int sessionId, int infoClass, out IntPtr buffer, out int bytes);

        [DllImport("wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr memory);

        [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "WTSSendMessageW")]
        private static extern bool WTSSendMessage(IntPtr server, int sessionId, string title, int titleLength,
            string message, int messageLength, int style, int timeout, out int response, bool wait);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSDisconnectSession(IntPtr server, int sessionId, bool wait);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSLogoffSession(IntPtr server, int sessionId, bool wait);

        #endregion
    }
}
