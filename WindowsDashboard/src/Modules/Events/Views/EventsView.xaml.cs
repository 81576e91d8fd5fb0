/*
 * Code-behind for the event list screen, which connects view-model events to the grid and dialogs
 * and then starts the build. After the build the grid is sorted by its first column, descending.
 * Large sorts show a busy message, and opening properties shows a modal event dialog. Right-clicks
 * on elements that are not event rows get no context menu.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Events.Models;
using WindowsDashboard.Modules.Events.ViewModels;
using WindowsDashboard.Shell.ViewModels;
using Prisarex.Extensions;

namespace WindowsDashboard.Modules.Events.Views
{
	public sealed partial class EventsView
	{
        #region methods

        public EventsView()
		{
            // This is read before SetEvents so the properties handler can pass task manager mode
            // as the dialog's top-most flag.
            _dispatcher = App.GlobalMembers.Dispatcher;

			InitializeComponent();
            SetEvents();
		}

        protected override void SetEvents()
        {
            var vm = ViewModel as EventsViewModel;
            // Without an EventsViewModel nothing is connected, not even the base events, and the
            // UI is never built.
            if (vm == null)
                return;

            base.SetEvents();

            SetDataGridEvents(ContentGrid);

            ViewModel.BuildCompleted += (a, b) =>
            {
                // As first step, sort on the first column (descending)
                vm.FirstSort(ContentGrid.Columns.First(), ListSortDirection.Descending);            
            };

            ViewModel.Sorting += (a, b) =>
            {
                // The busy overlay appears only when the filtered record count is 1000 or more.
                if (ViewModel.FilteredRecordCount < 1000)
                    return;

                // for large records and non virtualized grid
                ViewModel.BusyMessage = "Sorting...";
                ViewModel.IsBusy = true;
            };

            ViewModel.Sorted += (a, b) =>
            {
                ViewModel.IsBusy = false;
                // Restores the default busy message after the sort.
                ViewModel.BusyMessage = "Please Wait...";
            };

            vm.OpenProperties += (a, b) =>
            {
                if (vm.CurrentViewItem == null)
                    return;

                var prop = new EventPropertiesView(vm.CurrentViewItem, _dispatcher.IsTaskManagerMode);
                prop.ShowDialog();
            };

            // The build starts only after every handler above is attached.
            ViewModel.BuildUI();
        }

        protected override void SetDataGridEvents(DataGrid grid)
        {
            base.SetDataGridEvents(grid);

            grid.ContextMenuOpening += (s, e) =>
            {
                var item = ((FrameworkElement) e.OriginalSource).DataContext;
                if (!item.GetType().InheritsFrom<IEventModel>())
                {
                    // This suppresses the menu when the clicked element is bound to anything other
                    // than an event model.
                    e.Handled = true; 
                    return;
                }

                ViewModel.ContextMenuOpening(item as IEventModel);
            };            
        }
        #endregion

        #region properties
        private readonly IShellViewModel _dispatcher;
        #endregion
	}
}
