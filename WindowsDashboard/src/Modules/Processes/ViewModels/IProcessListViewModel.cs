/*
 * View model for a process list shown as a hierarchy: a tree of IProcessHierarchicalModel items,
 * message and process count texts, two brushes for the content fill and border, and a
 * KillProcesses action.
 */
using System.Windows.Media;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Models;
using Prisarex.Extensions.Models;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
	#region Namespaces

	#endregion

	public interface IProcessListViewModel : IPropertiesViewModelBase<IProcessModel>
	{
		#region Public Properties

		IObservableCollectionEx<IProcessHierarchicalModel> ProcessHierarchicalView { get; set; }

		#region Content

		string Message { get; set; }

		string ProcCountMessage { get; set; }

		#endregion

		SolidColorBrush ContentColorBrush { get; set; }

		SolidColorBrush ContentColorBorderBrush { get; set; }

		#endregion

		#region Public Methods

		void KillProcesses();

		#endregion
	}
}
