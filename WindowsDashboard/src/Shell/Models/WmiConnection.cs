using System.Management;

namespace WindowsDashboard.Shell.Models
{
    /// <summary>
    /// The scope ConnectionProvider built and the text of a failed connect.
    /// </summary>
    public class WmiConnection : IWmiConnection
    {
        public ManagementScope Manage { get; set; }

        public string Messages { get; set; }
    }
}
