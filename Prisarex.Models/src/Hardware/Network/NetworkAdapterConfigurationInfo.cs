/*
 * Holds the IP, DHCP, DNS and WINS settings of one network adapter as a data contract. It pairs
 * with the adapter description inside the network container, and both records carry Index,
 * InterfaceIndex and MacAddress. Every member is optional. List-like settings such as addresses,
 * subnets, gateways and DNS servers are string arrays that stay null when their elements are
 * absent.
 */
using System;
using System.Runtime.Serialization;
using Prisarex.Models.Base;

namespace Prisarex.Models.Hardware.Network
{
    [DataContract(Name = ContractNamespaces.NetworkModel + nameof(NetworkAdapterConfigurationInfo))]
    public class NetworkAdapterConfigurationInfo : INetworkAdapterConfigurationInfo
    {
        public NetworkAdapterConfigurationInfo()
        {
            // The NetBIOS option is set explicitly to DisableNetbios for objects built in code. A
            // serializer that skips constructors, as DataContractSerializer does, leaves it at the
            // enum's zero value when the element is missing.
            TcpipNetbiosOptions = Enums.NetbiosOptions.DisableNetbios;
        }

        [DataMember(IsRequired = false)]
        public bool DhcpEnabled { get; set; }

        /// <summary>
        /// DateTime is a value type, so when there is no lease these hold DateTime.MinValue rather
        /// than null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime DhcpLeaseExpires { get; set; }

        [DataMember(IsRequired = false)]
        public DateTime DhcpLeaseObtained { get; set; }

        [DataMember(IsRequired = false)]
        public string DhcpServer { get; set; }

        [DataMember(IsRequired = false)]
        public string DnsDomain { get; set; }

        [DataMember(IsRequired = false)]
        public string[] DnsDomainSuffixSearchOrder { get; set; }

        [DataMember(IsRequired = false)]
        public bool DnsEnabledForWinsResolution { get; set; }

        [DataMember(IsRequired = false)]
        public string DnsHostName { get; set; }

        [DataMember(IsRequired = false)]
        public string[] DnsServerSearchOrder { get; set; }

        [DataMember(IsRequired = false)]
        public string[] DefaultIpGateway { get; set; }

        [DataMember(IsRequired = false)]
        public string Description { get; set; }

        [DataMember(IsRequired = false)]
        public bool DomainDnsRegistrationEnabled { get; set; }

        [DataMember(IsRequired = false)]
        public bool FullDnsRegistrationEnabled { get; set; }

        /// <summary>
        /// IpAddress and IpSubnet are separate arrays. Nothing in this type keeps their lengths or
        /// entries in step.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string[] IpAddress { get; set; }

        [DataMember(IsRequired = false)]
        public int IpConnectionMetric { get; set; }

        [DataMember(IsRequired = false)]
        public bool IpEnabled { get; set; }

        [DataMember(IsRequired = false)]
        public bool IpFilterSecurityEnabled { get; set; }

        [DataMember(IsRequired = false)]
        public string[] IpSubnet { get; set; }

        /// <summary>
        /// The adapter record carries the same Index and InterfaceIndex members.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int Index { get; set; }

        [DataMember(IsRequired = false)]
        public int InterfaceIndex { get; set; }

        [DataMember(IsRequired = false)]
        public string MacAddress { get; set; }

        [DataMember(IsRequired = false)]
        public string ServiceName { get; set; }

        [DataMember(IsRequired = false)]
        public string SettingId { get; set; }

        [DataMember(IsRequired = false)]
        public Enums.NetbiosOptions TcpipNetbiosOptions { get; set; }

        [DataMember(IsRequired = false)]
        public bool WinsEnableLmHostsLookup { get; set; }
    }
}
