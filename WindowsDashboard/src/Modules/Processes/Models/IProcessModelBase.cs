/*
 * Members shared by the process, thread and file models: process ID, name, description, elapsed
 * time with its formatted text, and base priority with a description.
 */
namespace WindowsDashboard.Modules.Processes.Models
{
	#region Namespaces

	using Prisarex.Extensions.MVVM.Interfaces;

	#endregion

	public interface IProcessModelBase : ISystemTimes
	{
		#region Public Properties

		int IDProcess { get; set; }

		string Name { get; set; }

		string Description { get; set; }

		ulong ElapsedTime { get; set; }

		string ElapsedTimeFormatted { get; set; }

		int PriorityBase { get; set; }

		string PriorityDescription { get; set; }

		#endregion
	}
}
