using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Models;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
	/// <summary>
	/// Info tab of the process properties: live details of the selected process.
	/// </summary>
	public interface ISingleProcessViewModel : IModuleViewModelBase<IProcessModel>, IContentViewModelBase
	{
	}
}
