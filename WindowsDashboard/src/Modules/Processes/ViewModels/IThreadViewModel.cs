/*
 * Thread module view model over IThreadModel, adding one status bar text for total CPU.
 */
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Models;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
	public interface IThreadViewModel : IModuleViewModelBase<IThreadModel>, IContentViewModelBase
	{
		#region Public Properties

		string StatusBarTotalCPU { get; set; }

		#endregion
	}
}
