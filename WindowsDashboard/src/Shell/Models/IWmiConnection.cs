/*
 * Pairs a WMI ManagementScope, used for queries, with a settable text field for messages.
 */
#region Using Directives

using System.Management;

#endregion

namespace WindowsDashboard.Shell.Models
{
    public interface IWmiConnection
    {
        ManagementScope Manage { get; set; }
        string Messages { get; set; }
    }
}
