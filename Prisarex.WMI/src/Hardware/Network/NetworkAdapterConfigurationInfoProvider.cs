/*
 * Sets up a query on Win32_NetworkAdapterConfiguration that maps each model property to its WMI
 * property name. It can be limited to a single interface index, and Update runs once everything is
 * set.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Management;
using Prisarex.Models.Hardware.Network;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Network
{
    /// <summary>
    /// Network Adapter Configuration Info Provider
    /// </summary>
    public sealed class NetworkAdapterConfigurationInfoProvider : WmiPullModelBase<INetworkAdapterConfigurationInfo,
        NetworkAdapterConfigurationInfo>, INetworkAdapterConfigurationInfoProvider
    {
        /// <summary>
        /// Concrete ctor for desktop-only queries
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="id"></param>
        public NetworkAdapterConfigurationInfoProvider(ManagementScope ms, int id = -1) : base(ms, true)
        {
            // set class and property type
            WmiClass = "Win32_NetworkAdapterConfiguration";
            // Invariant culture keeps the digits free of culture-specific formatting, since the
            // text goes into a WQL clause; for example, id 12 becomes "12".
            Id = id.ToString(CultureInfo.InvariantCulture);
            
            // update query with default parameters based upon result type
            QueryBuilder = new WmiQueryBuilder<INetworkAdapterConfigurationInfo>(WmiClass)
                .AddProperty(a => a.InterfaceIndex, "InterfaceIndex")
                .AddProperty(a => a.DefaultIpGateway, "DefaultIPGateway")
                .AddProperty(a => a.Description, "Description")
                .AddProperty(a => a.DhcpEnabled, "DHCPEnabled")
                .AddProperty(a => a.DhcpLeaseObtained, "DHCPLeaseObtained")
                .AddProperty(a => a.DhcpLeaseExpires, "DHCPLeaseExpires")
                .AddProperty(a => a.DhcpServer, "DHCPServer")
                .AddProperty(a => a.DnsDomain, "DNSDomain")
                .AddProperty(a => a.DnsHostName, "DNSHostName")
                .AddProperty(a => a.DnsServerSearchOrder, "DNSServerSearchOrder")
                .AddProperty(a => a.IpAddress, "IPAddress")
                .AddProperty(a => a.IpSubnet, "IPSubnet")
                .AddProperty(a => a.MacAddress, "MACAddress");

            // The default -1 means no filter. The test compares strings, so any other value,
            // including other negatives, adds a clause.
            if (!Id.Equals("-1"))
            {
                // For id 12, the clause text is "InterfaceIndex=12".
                QueryBuilder.AddClause("InterfaceIndex=" + Id);
            }

            // This runs last, after WmiClass, Id and QueryBuilder, including any clause, have been
            // assigned.
            Update();
        }
    }
}
