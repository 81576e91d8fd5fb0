/*
 * One loaded module of a process: name, path, a long base address and a size with its formatted
 * string.
 */
namespace WindowsDashboard.Modules.Processes.Models
{
	#region Namespaces

	using Prisarex.Extensions.MVVM.Interfaces;

	#endregion

	public interface IProcessModule : IModelBase, INotify
	{
		#region Public Properties

		string Name { get; set; }

		string Path { get; set; }

		long BaseAddress { get; set; }

		long Size { get; set; }

		string SizeFormatted { get; set; }

		#endregion
	}
}
