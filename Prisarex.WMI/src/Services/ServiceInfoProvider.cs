using static Prisarex.Models.Enums;
using Prisarex.Models.Services;
using Prisarex.WMI.Framework;
using System.Management;

namespace Prisarex.WMI.Services
{
    using System;

    /// <summary>
    /// Instantiates a new info provider instance.
    /// </summary>
    public sealed class ServiceInfoProvider : WmiPullModelBase<IServiceInfo, ServiceInfo>, IServiceInfoProvider
    {
        /// <summary>
        /// Instantiate an instance of the class.
        /// Optionally, specify the MsftService by its name (from Win32_Service.Name) or its display name (from Win32_Service.DisplayName)
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="name"></param>
        /// <param name="grouping"></param>
        public ServiceInfoProvider(ManagementScope ms, string name = "", ServiceGrouping grouping = ServiceGrouping.All) : base(ms)
        {
            // For references, see:
            // https://wutils.com/wmi/root/cimv2/win32_service/properties/
            // https://wutils.com/wmi/root/cimv2/win32_baseservice/properties/

            WmiClass = "Win32_Service";
            // Id keeps the caller's raw name; only the query text below uses the escaped form.
            Id = name;

            // With no name no query is set and Update is never called, so the provider stays empty
            // until a caller configures it.
            if (string.IsNullOrEmpty(Id))
                return;

            // Backslashes are doubled before quotes are escaped; reversed, the backslash added for
            // a quote would itself be doubled. Example: O'Brien becomes O\'Brien.
            string escapedId = EscapeWql(Id);

            var builder = new WmiQueryBuilder<IServiceInfo>(WmiClass)
                .AddProperty(Item => Item.AcceptPause, "AcceptPause")
                .AddProperty(Item => Item.AcceptStop, "AcceptStop")
                .AddProperty(Item => Item.DisplayName, "DisplayName")
                .AddProperty(Item => Item.Description, "Description")
                .AddProperty(Item => Item.ProcessId, "ProcessId")
                .AddProperty(Item => Item.StartMode, "StartMode")
                .AddProperty(Item => Item.StartName, "StartName")
                .AddProperty(Item => Item.State, "State")
                .AddProperty(Item => Item.ServiceType, "ServiceType");

            switch (grouping)
            {
                case ServiceGrouping.All:
                    QueryBuilder = builder;
                    // This clause matches the short Win32_Service.Name or the display name, as the
                    // constructor allows either.
                    QueryBuilder.AddClause($"Name='{escapedId}' OR DisplayName='{escapedId}'");
                    break;
                case ServiceGrouping.Dependent:
                    // Role=Antecedent returns the services that depend on the named one. This form
                    // matches the key Name, so here the short name is needed, not the display
                    // name.
                    Query = $"Associators of {{{WmiClass}.Name='{escapedId}'}} WHERE AssocClass=Win32_DependentService Role=Antecedent";
                    break;
                case ServiceGrouping.Antecedent:
                    // Role=Dependent returns the services the named one depends on.
                    Query = $"Associators of {{{WmiClass}.Name='{escapedId}'}} WHERE AssocClass=Win32_DependentService Role=Dependent";
                    break;
            }

            // Reached only when a name was given; a grouping outside the three cases reaches this
            // with no query set.
            Update(2);

            // An ASSOCIATORS OF query takes no select list; the builder, set after Update has put
            // that query in the searcher, then maps the properties of each returned service.
            QueryBuilder = builder;
        }

        private static string EscapeWql(string value)
        {
            // Null passes through as null, and the query then holds an empty name.
            return value?.Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
