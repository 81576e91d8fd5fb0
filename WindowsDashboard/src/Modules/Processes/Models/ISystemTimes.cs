/*
 * Processor time figures shared by the process, thread and file models: privileged, user and total
 * time, each as a raw long, a double and a formatted string, plus an unsigned timestamp.
 */
namespace WindowsDashboard.Modules.Processes.Models
{
	#region Namespaces

	using Prisarex.Extensions.MVVM.Interfaces;

	#endregion

	public interface ISystemTimes : IModelBase, INotify
	{
		#region Public Properties

		long PercentPrivilegedTimeRaw { get; set; }

		double PercentPrivilegedTime { get; set; }

		string PercentPrivilegedTimeFormatted { get; set; }

		long PercentUserTimeRaw { get; set; }

		double PercentUserTime { get; set; }

		string PercentUserTimeFormatted { get; set; }

		long PercentProcessorTimeRaw { get; set; }

		double PercentProcessorTime { get; set; }

		string PercentProcessorTimeFormatted { get; set; }

		ulong TimestampSys100Ns { get; set; }

		#endregion
	}
}
