/*
 * Exposes a read-only cap on how many tasks may run at once.
 */
namespace WindowsDashboard.Controls.LimitedTaskScheduler
{
    public interface ILimitedTaskScheduler
	{
        int MaximumConcurrencyLevel { get; }
	}
}
