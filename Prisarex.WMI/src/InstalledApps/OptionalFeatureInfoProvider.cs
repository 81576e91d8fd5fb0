/*
 * Reads Windows optional features over WMI, mapping Win32_OptionalFeature columns onto
 * IOptionalFeatureInfo through a query set up in the constructor.
 */
namespace Prisarex.WMI.InstalledApps
{
    using Models.InstalledApps;

    using System.Management;

    using Framework;

    public sealed class OptionalFeatureInfoProvider : WmiPullModelBase<IOptionalFeatureInfo, OptionalFeatureInfo>,
                                                      IOptionalFeatureInfoProvider
    {
        public OptionalFeatureInfoProvider(ManagementScope ms)
            : base(ms, true)
        {
            WmiClass = "Win32_OptionalFeature";
            // The model's Name reads WMI Caption and PackageName reads WMI Name; InstallState
            // gives no column name.
            QueryBuilder = new WmiQueryBuilder<IOptionalFeatureInfo>(WmiClass)
                .AddProperty(a => a.Name, "Caption")
                .AddProperty(a => a.PackageName, "Name")
                .AddProperty(a => a.InstallState);
            // Runs last, so WmiClass and QueryBuilder are already set.
            Update(2);
        }
    }
}
