/*
 * Contract for a watcher whose polling interval and query text can be replaced.
 */
namespace Prisarex.WMI.Framework
{
    public interface IEventWatcher
    {
        //Notification Polling Interval
        int Interval { get; }

        void UpdateInterval(int interval);

        void UpdateQuery(string query);
    }
}
