using System.Management;
using Prisarex.Extensions;
using Prisarex.Models.SystemInformation;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.SystemInformation
{
    /// <summary>
    /// Provides a WMI query provider for computer system information.
    /// </summary>
    public sealed class SystemInfoProvider : WmiPullModelBase<ISystemInfo, SystemInfo>, ISystemInfoProvider
    {
        /// <summary>
        /// Creates a provider for querying computer system information.
        /// </summary>
        /// <param name="ms">Management scope to query.</param>
        public SystemInfoProvider(ManagementScope ms)
            : base(ms, true)
        {
            // Must be set before the query builder, which takes this class name.
            WmiClass = "Win32_ComputerSystem";
            // The right-hand strings are WMI property names and must match the schema; DNSHostName
            // differs in casing from the model property.
            QueryBuilder = new WmiQueryBuilder<ISystemInfo>(WmiClass, false, 0)
                    .AddProperty(x => x.DnsHostName, "DNSHostName")
                    .AddProperty(x => x.Domain, "Domain")
                    .AddProperty(x => x.DomainRole, "DomainRole")
                    .AddProperty(x => x.Manufacturer, "Manufacturer")
                    .AddProperty(x => x.Model, "Model")
                    .AddProperty(x => x.SystemType, "SystemType");

            // Construction queries the scope immediately, so a bad scope fails here.
            Update();
        }
    }
}
