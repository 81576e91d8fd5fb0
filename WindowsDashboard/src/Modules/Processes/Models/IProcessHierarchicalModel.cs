using Prisarex.Extensions.Models;

namespace WindowsDashboard.Modules.Processes.Models
{
	#region Namespaces

	using Prisarex.Extensions.MVVM.Interfaces;

	#endregion

	/// <summary>
	/// This interface is a minimized version of the IProcessModel,
	/// created for the purpose of displaying the process hierarchy as
	/// a child and parent between the lower level processes
	/// </summary>
	public interface IProcessHierarchicalModel : IModelBase, INotify
	{
		#region Public Properties

		int IDProcess { get; set; }

		string Name { get; set; }

		/// <summary>
		/// Children build the parent-to-child process tree.
		/// </summary>
		IObservableCollectionEx<IProcessHierarchicalModel> Children { get; set; }

		/// <summary>
		/// Bound to the tree view expansion state.
		/// </summary>
		bool IsExpanded { get; set; }

		#endregion
	}
}
