using System.Collections.ObjectModel;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Models;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
	/// <summary>
	/// Processor affinity dialog: one check box per processor.
	/// </summary>
	public interface IProcessorAffinityViewModel : IPropertiesViewModelBase<IProcessModel>
	{
		ObservableCollection<Processor> Processors { get; }
	}
}
