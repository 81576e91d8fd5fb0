using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Models;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
	/// <summary>
	/// Modules tab of the process properties: the modules loaded by the selected process.
	/// </summary>
	public interface IProcessModuleViewModel : IModuleViewModelBase<IProcessModule>, IContentViewModelBase, IProcessContextMenu
	{
	}
}
