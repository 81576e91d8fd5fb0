/*
 * Lists network adapters from Win32_NetworkAdapter through a query builder mapped onto
 * INetworkAdapterInfo. It returns either one adapter chosen by interface index or, by default, a
 * filtered set of adapters.
 */
using System;
using System.Globalization;
using System.Management;
using static Prisarex.Models.Enums;
using Prisarex.Models.Hardware.Network;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware.Network
{
    /// <summary>
    /// System adapter information
    /// </summary>
    public sealed class NetworkAdapterInfoProvider : WmiPullModelBase<INetworkAdapterInfo, NetworkAdapterInfo>, INetworkAdapterInfoProvider
    {
        public NetworkAdapterInfoProvider(ManagementScope ms, double version, int id = -1)
            : base(ms, true)
        {
            this.WmiClass = "Win32_NetworkAdapter";
            this.Id = id.ToString(CultureInfo.InvariantCulture);

            // Where the WMI spelling differs from the model, as in MACAddress and NetConnectionID,
            // the WMI name is passed as a string instead of coming from nameof.
            this.QueryBuilder = new WmiQueryBuilder<INetworkAdapterInfo>(this.WmiClass, false, 0)
                    .AddProperty(da => da.Index, nameof(INetworkAdapterInfo.Index))
                    .AddProperty(da => da.InterfaceIndex, nameof(INetworkAdapterInfo.InterfaceIndex))
                    .AddProperty(da => da.Availability, nameof(NetworkAdapterInfo.Availability))
                    .AddProperty(da => da.MacAddress, "MACAddress")
                    .AddProperty(da => da.Name, nameof(INetworkAdapterInfo.Name))
                    .AddProperty(da => da.NetConnectionId, "NetConnectionID")
                    .AddProperty(da => da.NetConnectionStatus, nameof(INetworkAdapterInfo.NetConnectionStatus))
                    .AddProperty(da => da.Speed, nameof(INetworkAdapterInfo.Speed))
                    .AddProperty(da => da.Status, nameof(INetworkAdapterInfo.Status));

            // NetEnabled and PhysicalAdapter are requested only when version is at least 6;
            // otherwise the query omits them.
            if (version >= 6)
            {
                this.QueryBuilder
                    .AddProperty(da => da.NetEnabled, nameof(INetworkAdapterInfo.NetEnabled))
                    .AddProperty(da => da.PhysicalAdapter, nameof(INetworkAdapterInfo.PhysicalAdapter));
            }

            // The id is matched against InterfaceIndex, not against the Index property also read
            // above, so a caller must pass an interface index. With the default id of -1, no
            // single adapter is chosen, and the two clauses in the else branch restrict the set
            // instead.
            if (!this.Id.Equals("-1"))
            {
                this.QueryBuilder.AddClause("InterfaceIndex=" + this.Id);
            }
            else
            {
                // There are a lot of cards that come up with these types, wifi as well as other virtual connections
                this.QueryBuilder.AddClause("(AdapterTypeID = 0)")
                                   .AddClause("(NetConnectionID IS NOT NULL)");
                // NetConnectionID takes care of PPPX connections as well
            }
            // Runs after the filter choice, so either branch's clauses are already on the builder.
            this.Update();
        }
    }
}
