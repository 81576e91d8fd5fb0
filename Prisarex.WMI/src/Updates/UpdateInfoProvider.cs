using System.Management;
using Prisarex.Extensions;
using Prisarex.Models.Updates;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Updates
{
    /// <summary>
    /// Provides a WMI query provider for installed updates (hotfixes).
    /// </summary>
    public sealed class UpdateInfoProvider : WmiPullModelBase<IUpdateInfo, UpdateInfo>, IUpdateInfoProvider
    {
        /// <summary>
        /// Creates a provider for querying installed updates information.
        /// </summary>
        /// <param name="ms">Management scope to query.</param>
        public UpdateInfoProvider(ManagementScope ms)
            : base (ms, true)
        {
            // The class name must be exactly the WMI class, since the same string is passed to the
            // query builder below.
            WmiClass = "Win32_QuickFixEngineering";
            // Each pair maps a model property to its WMI property name; the names must match the
            // WMI schema exactly or the value stays unset.
            QueryBuilder = new WmiQueryBuilder<IUpdateInfo>(
                WmiClass,
                false,
                0)
                .AddProperty(x => x.HotFixId, "HotFixID")
                .AddProperty(x => x.ServicePackInEffect, "ServicePackInEffect")
                .AddProperty(x => x.InstalledOn, "InstalledOn")
                .AddProperty(x => x.Description, "Description")
                .AddProperty(x => x.Caption, "Caption")
                .AddProperty(x => x.InstalledBy, "InstalledBy");

            // Runs last so the query builder and class name are already set when the first query
            // executes.
            Update();
        }
    }
}
