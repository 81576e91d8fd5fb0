using System.Management;
using Prisarex.Extensions;
using Prisarex.Models.SystemInformation;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.SystemInformation
{
    /// <summary>
    /// Provides a WMI query provider for motherboard information.
    /// </summary>
    public sealed class BaseBoardProvider : WmiPullModelBase<IBaseBoardInfo, BaseBoardInfo>, IBaseBoardProvider
    {
        /// <summary>
        /// Creates a provider for querying motherboard information.
        /// </summary>
        /// <param name="ms">Management scope to query.</param>
        public BaseBoardProvider(ManagementScope ms)
            : base(ms, true)
        {
            // Must be set before the query builder is created, which receives this class name.
            WmiClass = "Win32_BaseBoard";
            // Property names on the right must match the WMI class exactly; a mismatch leaves that
            // model property empty.
            QueryBuilder = new WmiQueryBuilder<IBaseBoardInfo>(WmiClass, false, 0)
                    .AddProperty(x => x.Manufacturer, "Manufacturer")
                    .AddProperty(x => x.Product, "Product")
                    .AddProperty(x => x.SerialNumber, "SerialNumber")
                    .AddProperty(x => x.Version, "Version");

            // Populates the provider from the scope immediately, so construction performs a WMI
            // query.
            Update();
        }
    }
}
