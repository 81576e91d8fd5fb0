// Stand-in for the Cassia library (terminal services through the Windows WTS API): the members the project calls,
// over an in-memory list of servers and their sessions that a test fills.
// Test API: TerminalServicesManager.Servers[name] = new List<ITerminalServicesSession> { new TerminalServicesSession { ... } };
// Opening a server that is not listed fails as an unreachable one does; TerminalServicesManager.Servers.Clear() resets.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Principal;

namespace Cassia
{
    public enum ConnectionState
    {
        Active,
        Connected,
        ConnectQuery,
        Shadowing,
        Disconnected,
        Idle,
        Listening,
        Reset,
        Down,
        Initializing
    }

    public interface ITerminalServicesSession
    {
        string ClientName { get; }
        ConnectionState ConnectionState { get; }
        DateTime? ConnectTime { get; }
        string DomainName { get; }
        TimeSpan IdleTime { get; }
        DateTime? LastInputTime { get; }
        int SessionId { get; }
        NTAccount UserAccount { get; }
        string UserName { get; }
        string WindowStationName { get; }
    }

    public class TerminalServicesSession : ITerminalServicesSession
    {
        public string ClientName { get; set; }
        public ConnectionState ConnectionState { get; set; }
        public DateTime? ConnectTime { get; set; }
        public string DomainName { get; set; }
        public TimeSpan IdleTime { get; set; }
        public DateTime? LastInputTime { get; set; }
        public int SessionId { get; set; }
        public string UserName { get; set; }
        public string WindowStationName { get; set; }

        /// <summary>DomainName\UserName, or null when the session has no user.</summary>
        public NTAccount UserAccount => string.IsNullOrEmpty(UserName) ? null : new NTAccount(DomainName, UserName);
    }

    public interface ITerminalServer : IDisposable
    {
        void Open();
        void Close();
        IList<ITerminalServicesSession> GetSessions();
    }

    public class TerminalServicesManager
    {
        public static IDictionary<string, IList<ITerminalServicesSession>> Servers { get; } =
            new Dictionary<string, IList<ITerminalServicesSession>>(StringComparer.OrdinalIgnoreCase);

        public ITerminalServer GetRemoteServer(string serverName) => new TerminalServer(serverName);

        private sealed class TerminalServer : ITerminalServer
        {
            private readonly string _name;
            private IList<ITerminalServicesSession> _sessions;

            public TerminalServer(string name) { _name = name; }

            public void Open()
            {
                if (_name == null || !Servers.TryGetValue(_name, out _sessions))
                    throw new Win32Exception(1722, "The RPC server is unavailable.");
            }

            public void Close() => _sessions = null;

            public IList<ITerminalServicesSession> GetSessions() =>
                new List<ITerminalServicesSession>(_sessions ?? throw new InvalidOperationException("The server is not open."));

            public void Dispose() => Close();
        }
    }
}
