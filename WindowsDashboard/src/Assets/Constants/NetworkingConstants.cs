/*
 * Provides tooltip texts for network adapter and interface statistics, two numeric adapter status
 * codes, descriptions of TCP connection states, and the names and addresses that denote the local
 * machine. The TCP texts correspond one to one with the members of Enums.TCPState other than
 * Unknown, so a state added there has no text here unless one is added alongside it.
 */
namespace WindowsDashboard.Assets.Constants
{
    public static class NetworkingConstants
    {
        /// <summary>
        /// The tooltips up to OutputQueueLengthToolTip are plain text with no placeholders.
        /// </summary>
        public const string DhcpEnabledToolTip = "The current status of DHCP enrollment capabilities on this adapter.";

        public const string DhcpServerToolTip = "IP address of the dynamic host configuration protocol (DHCP) server.";

        public const string DhcpLeaseObtainedToolTip = "The timestamp representing when the DHCP lease was obtained.";

        public const string DhcpLeaseExpiresToolTip = "The timestamp representing when the DHCP lease will expire.";

        public const string DnsServersToolTip = "Available servers to process requests made to the DNS domain.";

        public const string DnsHostNameToolTip = "The DNS hostname.";

        public const string DnsDomainToolTip = "The FQDN of the DNS domain.";

        public const string DnsSuffixSearchOrderToolTip = "A list of DNS suffixes to resolve when looking up A records. This list is evaluated in order.";

        public const string PrimaryIpToolTip = "IP Addresses assigned to the current interface.";

        public const string PrimaryGatewayToolTip = "The corresponding gateway to the primary interface.";

        public const string IpCountToolTip = "Total number of IP's present on the primary interface, including the primary IP and the additional IP's.";

        public const string BytesTotalPerSecToolTip = "Rate at which bytes are sent and received on the interface, including framing characters.";

        public const string BytesReceivedPerSecToolTip = "Rate at which bytes are received on the interface, including framing characters.";

        public const string BytesSentPerSecToolTip = "Rate at which bytes are sent on the interface, including framing characters.";

        public const string PacketsPerSecToolTip = "Rate at which packets are sent and received on the network interface.";

        public const string PacketsReceivedPerSecToolTip = "Rate at which packets are received on the network interface.";

        public const string PacketsSentPerSecToolTip = "Rate at which packets are sent on the network interface.";

        /// <summary>
        /// The discarded and error counters are described as counts, while the …PerSec texts
        /// describe rates; only the member name links each text to its figure.
        /// </summary>
        public const string PacketsReceivedDiscardedToolTip = "Number of inbound packets that were chosen to be discarded even though no errors had been detected to prevent delivery to a higher-layer protocol. One possible reason for discarding such a packet could be to free up buffer space.";

        public const string PacketsReceivedErrorsToolTip = "Number of inbound packets that contained errors preventing delivery to a higher-layer protocol.";

        public const string PacketsReceivedNonUnicastPerSecToolTip = "Rate at which non-unicast (that is, subnet broadcast or subnet multicast) packets are delivered to a higher-layer protocol.";

        public const string PacketsReceivedUnicastPerSecToolTip = "Rate at which (subnet) unicast packets are delivered to a higher-layer protocol.";

        public const string PacketsReceivedUnknownToolTip = "Number of packets received using the interface that were discarded because of an unknown or unsupported protocol.";

        public const string PacketsSentDiscardedToolTip = "Number of outbound packets that were chosen to be discarded even though no errors had been detected to prevent transmission. One possible reason for discarding such a packet could be to free up buffer space.";

        public const string PacketsSentErrorsToolTip = "Number of outbound packets that could not be transmitted because of errors.";

        public const string PacketsSentNonUnicastPerSecToolTip = "Rate at which packets are requested to be transmitted to non-unicast (that is, subnet broadcast or subnet multicast) addresses by higher-level protocols.";

        public const string PacketsSentUnicastPerSecToolTip = "Rate at which packets are requested to be transmitted to subnet-unicast addresses by higher-level protocols. The rate includes the packets that were discarded or not sent.";

        public const string UtilizationPercentageToolTip = "The total network saturation of the adapter.";

        /// <summary>
        /// The numbers 2 and 0 inside this text are part of the displayed sentence, not values any
        /// code here checks.
        /// </summary>
        public const string OutputQueueLengthToolTip = "Output Queue Length is the length of the output packet queue(in packets). If this is longer than 2, there are delays and the bottleneck should be found and eliminated, if possible.Since the requests are queued by the Network Driver Interface Specification (NDIS) in this implementation, this will always be 0.";

        /// <summary>
        /// This equals the ordinal of Enums.NetworkStatus.Connected (Disconnected 0, Connecting 1,
        /// Connected 2), so casting it to that enum yields Connected.
        /// </summary>
        public const int NetworkConnectionStatusEnabled = 2;

        /// <summary>
        /// This equals the ordinal of Enums.NetworkStatus.AuthenticationSucceeded, nine places
        /// after Disconnected at 0.
        /// </summary>
        public const int NetworkConnectionStatusAuthenticated = 9;

        /// <summary>
        /// From here on, the members are static fields rather than const, so they are read at run
        /// time and are not compiled into callers.
        /// </summary>
        public static string TcpCloseWait = "Indicates that the server has received the first FIN signal from the client and the connection is in the process of being closed.";

        public static string TcpClosed = "Indicates that the server has received an ACK signal from the client and the connection is closed.";

        public static string TcpEstablished = "Indicates that the server received the SYN signal from the client and the session is established.";

        public static string TcpFinWait1 = "Indicates that the connection is still active but not currently being used.";

        public static string TcpFinWait2 = "Indicates that the client just received acknowledgment of the first FIN signal from the server.";

        public static string TcpLastAck = "Indicates that the server is in the process of sending its own FIN signal.";

        public static string TcpListen = "Indicates that the server is ready to accept a connection.";

        public static string TcpSynReceived = "Indicates that the server just received a SYN signal from the client.";

        public static string TcpSynSend = "Indicates that this particular connection is open and active.";

        public static string TcpTimedWait = "Indicates that the client recognizes the connection as still active but not currently being used.";

        /// <summary>
        /// LocalHostIp, LocalHostIpV6, LocalHostName and LocalMachineName are four spellings of the
        /// local machine. A check against only one of them will not match the other three.
        /// </summary>
        public static string LocalHostIp = "127.0.0.1";

        /// <summary>
        /// ::1 is the IPv6 loopback address, the counterpart of 127.0.0.1.
        /// </summary>
        public static string LocalHostIpV6 = "::1";

        public static string LocalHostName = "localhost";

        /// <summary>
        /// A single dot is the Windows shorthand for the local computer in machine-name arguments,
        /// such as WMI paths.
        /// </summary>
        public static string LocalMachineName = ".";
    }
}
