/*
 * Looks up a process name by id and navigates to that process.
 */
namespace WindowsDashboard.Shell.Models
{
    public interface IProcessNavigation
    {
        string GetProcessNameById(int id);
        void GoToProcess(int id);
    }
}
