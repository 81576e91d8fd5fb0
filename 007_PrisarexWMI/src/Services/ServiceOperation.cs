using static Prisarex.Models.Enums;
using System.Management;

namespace Prisarex.WMI.Services
{
    /// <summary>
    /// Represents a class with functionality over a service.
    /// </summary>
    public class ServiceOperation
    {
        /// <summary>
        /// Starts the service.
        /// </summary>
        /// <param name="managementScope"></param>
        /// <param name="serviceName"></param>
        public static void StartService(ManagementScope managementScope, string serviceName)
        {
            ServiceAction(managementScope, serviceName, ServiceActions.Start);
        }

        /// <summary>
        /// Stops the service.
        /// </summary>
        /// <param name="managementScope"></param>
        /// <param name="serviceName"></param>
        public static void StopService(ManagementScope managementScope, string serviceName)
        {
            ServiceAction(managementScope, serviceName, ServiceActions.Stop);
        }

        /// <summary>
        /// Pauses the service.
        /// </summary>
        /// <param name="managementScope"></param>
        /// <param name="serviceName"></param>
        public static void PauseService(ManagementScope managementScope, string serviceName)
        {
            ServiceAction(managementScope, serviceName, ServiceActions.Pause);
        }

        /// <summary>
        /// Resumes a service.
        /// </summary>
        /// <param name="managementScope"></param>
        /// <param name="serviceName"></param>
        public static void ResumeService(ManagementScope managementScope, string serviceName)
        {
            ServiceAction(managementScope, serviceName, ServiceActions.Resume);
        }

        /// <summary>
        /// Gets the service status.
        /// </summary>
        /// <param name="managementScope"></param>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        public static string GetServiceState(ManagementScope managementScope, string serviceName)
        {
            string state = "";

            // Name is the key property, so at most one service is expected; the name is escaped
            // the same way as in ServiceInfoProvider.
            WqlObjectQuery queryString =
                new WqlObjectQuery($@"SELECT * FROM Win32_Service Where Name='{EscapeWql(serviceName)}'");

            using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(managementScope, queryString))
            {
                try
                {
                    // If several rows came back, the last one's State would win.
                    foreach (var w in managementObjectSearcher.Get())
                    {
                        // A null State would throw here and be swallowed by the catch, leaving the
                        // empty string.
                        state = w.GetPropertyValue("State").ToString();
                    }

                }
                catch
                {
                }
            }

            // An empty string means no matching service, a failed query or a failed read; callers
            // cannot tell these apart.
            return state;
        }

        private static void ServiceAction(ManagementScope managementScope, string serviceName, ServiceActions serviceAction)
        {
            WqlObjectQuery q =
                new WqlObjectQuery($"SELECT * FROM Win32_Service Where Name='{EscapeWql(serviceName)}'");

            using (ManagementObjectSearcher s = new ManagementObjectSearcher(managementScope, q))
            {
                // An action outside the four cases leaves the method name empty, and the invoke
                // below then fails inside the swallowed catch.
                string method = "";
                switch (serviceAction)
                {
                    case ServiceActions.Start:
                        method = "StartService";
                        break;
                    case ServiceActions.Stop:
                        method = "StopService";
                        break;
                    case ServiceActions.Pause:
                        method = "PauseService";
                        break;
                    case ServiceActions.Resume:
                        method = "ResumeService";
                        break;
                }

                // The collection is disposed here while the searcher outlives it, so both sets of
                // native handles get released.
                using (ManagementObjectCollection managementObjectCollection = s.Get())
                {
                    try
                    {
                        // An unknown service name yields no rows, so nothing is invoked and no
                        // error is raised.
                        foreach (var w in managementObjectCollection)
                        {
                            ManagementObject service = (ManagementObject)w;
                            // The return code from the service method is discarded, so a refused
                            // start or stop is indistinguishable from success; any exception is
                            // swallowed as well.
                            service.InvokeMethod(method, null);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        private static string EscapeWql(string value)
        {
            // Duplicated in ServiceInfoProvider; both copies must escape in the same order so
            // names match in both places.
            return value?.Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
