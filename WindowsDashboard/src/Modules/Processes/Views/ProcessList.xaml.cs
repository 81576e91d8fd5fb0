/*
 * Dialogue that shows a list of processes through a ProcessListViewModel. Its status-bar buttons
 * depend on the handling mode. In Kill mode, "Yes" runs the view model's KillProcesses and then
 * closes, while "No" only closes. Any other mode gets a single "OK" button that closes.
 */
using System.Windows;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows.Controls;
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Modules.Processes.ViewModels;
using static Prisarex.Models.Enums;

namespace WindowsDashboard.Modules.Processes.Views
{
	public partial class ProcessList : PropertiesViewBase
	{
		private readonly ProcessHandling _procHandling;
		private readonly IProcessListViewModel _vm;

		public ProcessList(IProcessModel currentProcess, IProcessModel[] processes, ProcessHandling procHandling,
			ProcessGrouping procGrouping, bool isTopMost = false) : base(true, isTopMost)
		{
			_procHandling = procHandling;

			_vm = new ProcessListViewModel(currentProcess, processes, procHandling, procGrouping);
			DataContext = _vm;

			// Must come before SetControls, because the statusBarControls panel that the buttons
			// are added to is created here.
			InitializeComponent();
			SetControls();
		}

		private void SetControls()
		{
			if (_procHandling == ProcessHandling.Kill)
			{
				var btnAccept = new Button { Content = "Yes" };
				btnAccept.Click += ConfirmEvent;
				statusBarControls.Children.Add(btnAccept);

				var btnCancel = new Button { Content = "No" };
				btnCancel.Click += CloseEvent;
				statusBarControls.Children.Add(btnCancel);
			}
			else
			{
				var btnOk = new Button { Content = "OK" };
				btnOk.Click += CloseEvent;
				statusBarControls.Children.Add(btnOk);
			}
		}

		private void CloseEvent(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void ConfirmEvent(object sender, RoutedEventArgs e)
		{
			// If KillProcesses throws, Close is not reached and the dialogue stays open.
			_vm.KillProcesses();
			Close();
		}
	}
}
