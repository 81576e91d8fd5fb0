using static Prisarex.Models.Enums;
using System;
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
            WqlObjectQuery query =
                new WqlObjectQuery($@"SELECT * FROM Win32_Service Where Name='{EscapeWql(serviceName)}'");

            using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(managementScope, query))
            using (ManagementObjectCollection managementObjectCollection = managementObjectSearcher.Get())
            {
                // If several rows came back, the last one's State would win.
                foreach (var item in managementObjectCollection)
                {
                    state = item.GetPropertyValue("State").ToString();
                }
            }

            // An empty string means no matching service; a failed query or read throws to the
            // caller.
            return state;
        }

        private static void ServiceAction(ManagementScope managementScope, string serviceName, ServiceActions serviceAction)
        {
            WqlObjectQuery query =
                new WqlObjectQuery($"SELECT * FROM Win32_Service Where Name='{EscapeWql(serviceName)}'");

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(managementScope, query))
            {
                // An action outside the four cases leaves the method name empty, and the invoke
                // below then throws.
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
                using (ManagementObjectCollection managementObjectCollection = searcher.Get())
                {
                    // An unknown service name yields no rows, so nothing is invoked and no
                    // error is raised.
                    foreach (var item in managementObjectCollection)
                    {
                        ManagementObject service = (ManagementObject)item;
                        // A return code other than 0 means the service refused the action (for
                        // example 10, already running); it throws to the caller, as a failed
                        // query or invoke does.
                        uint returnCode = Convert.ToUInt32(service.InvokeMethod(method, null));
                        if (returnCode != 0)
                            throw new ManagementException($"{method} failed with return code {returnCode}.");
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
