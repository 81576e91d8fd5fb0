/*
 * Sets up the connections screen: it wires grid and view-model events, sorts the grid once the
 * view model finishes building, and opens a modal properties window for the current connection on
 * request. Events are attached before BuildUI runs so that the BuildCompleted handler is already
 * subscribed when the build completes.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Prisarex.Extensions;
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Connections.Models;
using WindowsDashboard.Modules.Connections.ViewModels;

namespace WindowsDashboard.Modules.Connections.Views
{
    public class ConnectionsViewBase : ScreenBase<IConnectionModel> { }

    public sealed partial class ConnectionsView
    {
        #region Fields

        private readonly Shell.ViewModels.IShellViewModel _dispatcher;

        #endregion

        public ConnectionsView()
        {
            _dispatcher = App.GlobalMembers.Dispatcher;
            InitializeComponent();
            SetEvents();
        }

        protected override void SetEvents()
        {
            var vm = ViewModel as ConnectionsViewModel;
            // If the view model is not a ConnectionsViewModel, no handlers are attached and
            // BuildUI is never called.
            if (vm == null) return;
            base.SetEvents();
            SetDataGridEvents(ContentGrid);
            // Once the build finishes, the initial sort runs on the fourth grid column,
            // descending.
            ViewModel.BuildCompleted += (a, b) => { vm.FirstSort(ContentGrid.Columns[3], ListSortDirection.Descending); };
            // The properties window stays topmost when the shell is in task-manager mode, and
            // ShowDialog blocks this screen until it closes.
            vm.OpenProperties += (a, b) => { new ConnectionPropertiesView(vm.CurrentViewItem, _dispatcher.IsTaskManagerMode).ShowDialog(); };

            // BuildUI is called last so the BuildCompleted and OpenProperties handlers above are
            // already in place.
            ViewModel.BuildUI();
        }

        protected override void SetDataGridEvents(DataGrid grid)
        {
            base.SetDataGridEvents(grid);
            grid.ContextMenuOpening += (s, e) =>
            {
                var instance = ((FrameworkElement) e.OriginalSource).DataContext;
                // A right-click on anything whose DataContext is not a connection model (for
                // example, empty grid space) suppresses the context menu.
                if (!TypeExtensions.InheritsFrom<IConnectionModel>(instance.GetType()))
                {
                    e.Handled = true;
                    return;
                }
                ViewModel.ContextMenuOpening(instance as IConnectionModel);
            };
        }
    }
}
