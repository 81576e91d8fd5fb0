#region Directives

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows.Controls;
using WindowsDashboard.Assets.Constants;
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Modules.Processes.ViewModels;

#endregion

namespace WindowsDashboard.Modules.Processes.Views
{
	public partial class ProcessPropertiesView
	{
		private readonly ProcessPropertiesViewModel _vm;

		/// <summary>
		/// The process shown is whatever App.GlobalMembers.SelectedProcess holds when the window is
		/// built; later selection changes do not reach this view model.
		/// </summary>
		public ProcessPropertiesView(bool isTopMost = false) : base(true, isTopMost)
		{
			InitializeComponent();
			// ShellViewModel.Connect hides the local-only tabs (Modules, Connections) for a remote connection.
			foreach (var module in App.GlobalMembers.Dispatcher.ProcessModules.Where(m => m.IsVisible))
				Tabs.Items.Add(new TabItem { Header = module.DisplayName, Content = Activator.CreateInstance(module.ViewType) });
			IProcessModel process = App.GlobalMembers.SelectedProcess;
			_vm = new ProcessPropertiesViewModel(process);
			DataContext = _vm;
			SetEvents();
		}

		private void SetEvents()
		{
			_vm.WindowClosed += (s, e) => Close();

			// However the window closes (Close button, Escape or the title bar), every module in
			// the "Process Properties" group whose View is IDisposable is disposed, so their
			// update loops stop with the window.
			Closed += (s, e) =>
			{
				// Dispose of all of the Process modules
				foreach (var disposable in
					App.GlobalMembers.Dispatcher.ProcessModules.Where(x => x.GroupName == ModuleConstants.ProcessPropertiesGroup)
						.ToArray()
						.Select(module => module.View as IDisposable))
				{
					// Views that are not IDisposable become null from the "as" cast and are
					// skipped.
					disposable?.Dispose();
				}
			};
		}
	}
}
