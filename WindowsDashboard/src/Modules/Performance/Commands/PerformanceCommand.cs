/*
 * Command that ignores its parameter and asks the performance view model to open the resource
 * monitor.
 */
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Performance.ViewModels;

namespace WindowsDashboard.Modules.Performance.Commands
{
	/// <inheritdoc />
	public class PerformanceCommand : CommandBase
	{
		private readonly PerformanceViewModel _vm;

		/// <inheritdoc />
		public PerformanceCommand(PerformanceViewModel vm)
		{
			_vm = vm;
		}

		/// <inheritdoc />
		public override void Execute(object parameter)
		{
			_vm.OpenResourceMonitor();
		}
	}
}
