/*
 * Connects to a machine with a user name and SecureString password, or disconnects.
 */
#region Using Directives

using System.Security;

#endregion

namespace WindowsDashboard.Shell.Models
{
    public interface IConnect
    {
        void Connect(string machine, string user, SecureString securePass);
        void Disconnect();
    }
}
