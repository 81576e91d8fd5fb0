using System;

using static Prisarex.Models.Enums;

namespace Prisarex.Models.Hardware.Network
{
    /// <summary>
    /// Contract for an adapter's IP configuration.
    /// </summary>
    public interface INetworkAdapterConfigurationInfo
    {
        bool DhcpEnabled { get; set; }
        DateTime DhcpLeaseExpires { get; set; }
        DateTime DhcpLeaseObtained { get; set; }
        string DhcpServer { get; set; }
        string DnsDomain { get; set; }
        /// <summary>
        /// The string arrays may hold several entries, such as IPv4 and IPv6 addresses together.
        /// </summary>
        string[] DnsDomainSuffixSearchOrder { get; set; }
        bool DnsEnabledForWinsResolution { get; set; }
        string DnsHostName { get; set; }
        string[] DnsServerSearchOrder { get; set; }
        string[] DefaultIpGateway { get; set; }
        string Description { get; set; }
        bool DomainDnsRegistrationEnabled { get; set; }
        bool FullDnsRegistrationEnabled { get; set; }
        /// <summary>
        /// IpAddress and IpSubnet are parallel arrays; entry i of one belongs with entry i of the
        /// other.
        /// </summary>
        string[] IpAddress { get; set; }
        int IpConnectionMetric { get; set; }
        bool IpEnabled { get; set; }
        bool IpFilterSecurityEnabled { get; set; }
        string[] IpSubnet { get; set; }
        int Index { get; set; }
        /// <summary>
        /// InterfaceIndex ties this configuration to the matching adapter record.
        /// </summary>
        int InterfaceIndex { get; set; }
        string MacAddress { get; set; }
        string ServiceName { get; set; }
        string SettingId { get; set; }
        NetbiosOptions TcpipNetbiosOptions { get; set; }
        bool WinsEnableLmHostsLookup { get; set; }
    }
}
