/*
 * Holds CPU time figures for one logical processor, identified by Name: idle and interrupt
 * counters, and privileged, user and total processor time, each held as a raw long, a double and a
 * formatted string.
 */
namespace WindowsDashboard.Modules.Performance.Models
{
	using Prisarex.Extensions.MVVM.Interfaces;

	public interface ILogicalProcessorModel : IModelBase, INotify
	{
		#region Public Properties

		long PercentIdleTime { get; set; }

		long PercentInterruptTime { get; set; }

		long PercentPrivilegedTimeRaw { get; set; }

		double PercentPrivilegedTime { get; set; }

		string PercentPrivilegedTimeFormatted { get; set; }

		long PercentUserTimeRaw { get; set; }

		double PercentUserTime { get; set; }

		string PercentUserTimeFormatted { get; set; }

		long PercentProcessorTimeRaw { get; set; }

		double PercentProcessorTime { get; set; }

		string PercentProcessorTimeFormatted { get; set; }

		string Name { get; set; }

		ulong TimestampSys100Ns { get; set; }

		#endregion
	}
}
