using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Connections.Models;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
	/// <summary>
	/// The process properties' Connections tab; the status bar shows counts per TCP state.
	/// </summary>
	public interface IProcessConnectionsViewModel : IModuleViewModelBase<IConnectionModel>, IContentViewModelBase
	{
		string StatusBarEstablishedText { get; set; }

		string StatusBarListeningText { get; set; }

		string StatusBarCloseWaitText { get; set; }

		OpenPropertiesCommand<IConnectionModel> OpenPropertiesCommand { get; }
	}
}
