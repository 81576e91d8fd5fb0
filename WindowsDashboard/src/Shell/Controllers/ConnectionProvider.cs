/*
 * Opens WMI connections and reads fixed operating system data. Connect turns a name that
 * IsLocalMachine accepts into "." with no credentials, gives any other name the supplied user and
 * password, and targets root\cimv2 on that machine. It returns an IWmiConnection holding the scope
 * even when connecting failed, with the exception text in Messages. GetOperatingSystemStaticInfo
 * takes such a scope and copies Win32_OperatingSystem values into an OperatingSystemStaticInfo.
 */
using System.Globalization;
using System.Management;
using System.Security;
using WindowsDashboard.Shell.Models;
using System;
using Prisarex.Models.OperatingSystem;

namespace WindowsDashboard.Shell.Controllers
{
    public class ConnectionProvider
    {
        #region Static Methods

        public static IWmiConnection Connect(string computername, string user = "", SecureString securePass = null)
        {
            var wmi = new WmiConnection();
            // Left null for the local machine, so the scope is built without connection options.
            ConnectionOptions options = null;

            // The local name is compared in any case; a local name never gets credentials.
            if (IsLocalMachine(computername))
                computername = ".";
            else
            {
                // A remote scope uses the given account with impersonation, authenticates at
                // connect time and enables privileges.
                options = new ConnectionOptions
                {
                    Username       = user
                  , SecurePassword = securePass
                  , Impersonation  = ImpersonationLevel.Impersonate
                  , Authentication = AuthenticationLevel.Connect
                  , EnablePrivileges = true
                };
            }

            // For a name SRV01 the path is \\SRV01\root\cimv2; for the local machine it is
            // \\.\root\cimv2.
            var manage = new ManagementScope(string.Format(@"\\{0}\root\cimv2", computername), options);

            try
            {
                // A failed Connect is not rethrown, so the returned connection can hold an
                // unconnected scope with Messages set.
                manage.Connect();
            }
            catch (Exception e)
            {
                wmi.Messages = e.ToString();
            }

            wmi.Manage = manage;

            return wmi;
        }

        /// <summary>
        /// An empty name or this machine's own name, in any case, means the local machine.
        /// </summary>
        public static bool IsLocalMachine(string computername)
        {
            return string.IsNullOrEmpty(computername) || computername.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reads the values of Win32_OperatingSystem that stay fixed between boots. Sizes stay in
        /// kilobytes as WMI gives them; Version holds major.minor as a number, FullVersion the text.
        /// </summary>
        public static IOperatingSystemStaticInfo GetOperatingSystemStaticInfo(ManagementScope scope)
        {
            var info = new OperatingSystemStaticInfo();
            var query = new ObjectQuery("SELECT Caption, Version, CSDVersion, OSArchitecture, OSLanguage, InstallDate, " +
                "LastBootUpTime, TotalVisibleMemorySize, TotalVirtualMemorySize, MaxProcessMemorySize FROM Win32_OperatingSystem");

            using (var searcher = new ManagementObjectSearcher(scope, query))
            {
                // Each returned row overwrites the fields, so with several rows the last one wins,
                // and with none the new object comes back unfilled.
                foreach (var os in searcher.Get())
                {
                    info.Caption = os["Caption"]?.ToString();
                    info.FullVersion = os["Version"]?.ToString();
                    // "10.0.19045" splits into 10, 0 and 19045 and gives Version 10.0. Text
                    // without a dot, or a null Version, leaves Version unset.
                    var version = info.FullVersion?.Split('.') ?? new string[0];
                    // InvariantCulture makes '.' the decimal separator, so parsing does not depend
                    // on the machine's regional settings.
                    if (version.Length > 1) info.Version = double.Parse($"{version[0]}.{version[1]}", CultureInfo.InvariantCulture);
                    info.ServicePack = os["CSDVersion"]?.ToString();
                    info.Architecture = os["OSArchitecture"]?.ToString() ?? info.Architecture;
                    // Convert.ToInt32 turns a null value into 0, and only a positive culture
                    // identifier is looked up, so Language stays unset for 0.
                    info.LanguageValue = Convert.ToInt32(os["OSLanguage"]);
                    if (info.LanguageValue > 0) info.Language = CultureInfo.GetCultureInfo(info.LanguageValue).DisplayName;
                    // WMI dates arrive as DMTF date-time text, which ManagementDateTimeConverter
                    // turns into DateTime values.
                    info.InstallDate = ManagementDateTimeConverter.ToDateTime(os["InstallDate"].ToString());
                    info.LastBootTime = ManagementDateTimeConverter.ToDateTime(os["LastBootUpTime"].ToString());
                    info.TotalPhysicalMemory = Convert.ToInt64(os["TotalVisibleMemorySize"]);
                    info.TotalVirtualMemory = Convert.ToInt64(os["TotalVirtualMemorySize"]);
                    info.MaxProcessMemorySize = Convert.ToInt64(os["MaxProcessMemorySize"]);
                }
            }

            return info;
        }

        #endregion
    }
}
