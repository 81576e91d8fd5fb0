/*
 * Details of one thread: thread ID, caption, context switch rate as raw, double and formatted
 * values, current priority, start address, and int state and wait reason codes, each with
 * description text.
 */
namespace WindowsDashboard.Modules.Processes.Models
{
	public interface IThreadModel : IProcessModelBase, ISystemTimes
	{
		#region Public Properties

		long IDThread { get; set; }

		string Caption { get; set; }

		string ContextSwitchesPerSecFormatted { get; set; }

		long ContextSwitchesPerSecRaw { get; set; }

		double ContextSwitchesPerSec { get; set; }

		int PriorityCurrent { get; set; }

		string PriorityCurrentDescription { get; set; }

		long StartAddress { get; set; }

		int ThreadState { get; set; }

		string ThreadStateDescription { get; set; }

		string ThreadStateTooltip { get; set; }

		int ThreadWaitReason { get; set; }

		string ThreadWaitReasonDescription { get; set; }

		#endregion
	}
}
