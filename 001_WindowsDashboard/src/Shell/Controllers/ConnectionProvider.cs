using System.Management;
using System.Security;
using WindowsDashboard.Shell.Models;
using System;

namespace WindowsDashboard.Shell.Controllers
{
    /// <summary>
    /// Builds a WMI connection to the root\cimv2 namespace of a local or remote machine, reporting
    /// connect failures through Messages instead of throwing.
    /// </summary>
    public class ConnectionProvider
    {
        #region Static Methods

        public static IWmiConnection Connect(string computername, string user = "", SecureString securePass = null)
        {
            var wmi = new WmiConnection();
            ConnectionOptions options = null;

            // The local name is compared upper-cased and case-sensitively, so a lower-case or
            // mixed-case local name is treated as remote and gets credentials.
            if (string.IsNullOrEmpty(computername) || computername.Equals(Environment.MachineName.ToUpper()))
                computername = ".";
            else
            {
                // Options are set only for remote machines; local WMI connections reject explicit
                // credentials, so the local path keeps options null.
                options = new ConnectionOptions
                {
                    Username       = user
                  , SecurePassword = securePass
                  , Impersonation  = ImpersonationLevel.Impersonate
                  , Authentication = AuthenticationLevel.Connect
                  , EnablePrivileges = true
                };
            }

            var manage = new ManagementScope(string.Format(@"\\{0}\root\cimv2", computername), options);

            try
            {
                // A failed connect is kept in Messages rather than thrown; callers must check
                // Messages, because Manage is still set to the unconnected scope.
                manage.Connect();
            }
            catch (Exception e)
            {
                wmi.Messages = e.ToString();
            }

            wmi.Manage = manage;

            return wmi;
        }

        #endregion
    }
}
