/*
 * Adds a file path, an int handle and a base address to the shared process base and its system
 * times.
 */
namespace WindowsDashboard.Modules.Processes.Models
{
	#region Namespaces

	using Prisarex.Extensions.MVVM.Interfaces;

	#endregion

	public interface IProcessFileModel : IProcessModelBase, ISystemTimes
	{
		#region Public Properties

		string FilePath { get; set; }

		int Handle { get; set; }

		ulong BaseAddress { get; set; }

		#endregion
	}
}
