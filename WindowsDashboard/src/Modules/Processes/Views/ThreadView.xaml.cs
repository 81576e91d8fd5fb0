#region Directives

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Modules.Processes.ViewModels;
using WindowsDashboard.Shell.ViewModels;

#endregion

namespace WindowsDashboard.Modules.Processes.Views
{
	public sealed partial class ThreadView
	{
		public ThreadView()
		{
			//Make sure all of the properties are set for this module and also give it a unique ViewModel for this View
			IShellViewModel dispatcher = App.GlobalMembers.Dispatcher;
			// As in SingleProcessView, only a registered ThreadView gets its own view model;
			// others leave SetEvents with nothing to do.
			var module = Array.Find(dispatcher.ProcessModules, x => x.ViewType == GetType());
			if (module != null)
			{
				var model = dispatcher.GetInstance<IThreadViewModel>() as IThreadViewModel;
				module.ViewModel = model;
				ViewModel = model;
				module.View = this;
				module.ViewModel = model;
			}

			InitializeComponent();
			SetEvents();
		}

		//The Model comes from the CompositionRoot
		protected override void SetEvents()
		{
			//This is the case that this View is not in the Shell's ProcessModules Array but in the Loaded Documents section
			if (!(ViewModel is IThreadViewModel vm))
				return;

			base.SetEvents();

			// DataGrid Events
			SetDataGridEvents(ContentGrid);

			// Once the first build finishes, sorts by the first column ascending and shows the
			// grid only when there are threads.
			ViewModel.BuildCompleted += (a, b) =>
			{
				vm.FirstSort(ContentGrid.Columns.First(), ListSortDirection.Ascending);
				vm.ShowContent = vm.PrimaryViewItems.Any();
			};

			ViewModel.BuildUI(App.GlobalMembers.ProcessUpdateSpeed);
		}
	}
}
