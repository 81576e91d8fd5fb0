using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Models;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
	/// <summary>
	/// The process properties dialog, whose tabs are the shell's ProcessModules.
	/// </summary>
	public interface IProcessPropertiesViewModel : IPropertiesViewModelBase<IProcessModel>
	{
	}
}
