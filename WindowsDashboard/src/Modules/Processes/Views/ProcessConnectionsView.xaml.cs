/*
 * Code-behind for a grid of connection rows. The constructor links the shell's matching
 * process-module entry with a view model from the shell's container. It must do this before
 * SetEvents, because SetEvents does nothing without a connections view model. SetEvents then keeps
 * content visibility in step with the item list, sorts by the first column after each build, opens
 * a properties dialog on request and starts the build.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Prisarex.Extensions;

using WindowsDashboard.Modules.Connections.Models;
using WindowsDashboard.Modules.Connections.Views;
using WindowsDashboard.Modules.Processes.ViewModels;
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Shell.Models;
using WindowsDashboard.Shell.ViewModels;


namespace WindowsDashboard.Modules.Processes.Views
{
    public sealed partial class ProcessConnectionsView : ProcessConnectionsViewBase
    {
        #region Private Fields

        private readonly IShellViewModel _dispatcher;

        #endregion

        #region Public Constructors

        public ProcessConnectionsView()
        {
            _dispatcher = App.GlobalMembers.Dispatcher;

            // Only a module registered with this exact view type is wired. Otherwise ViewModel
            // stays unset, SetEvents returns early and no build starts.
            var module = Array.Find(_dispatcher.ProcessModules, x => x.ViewType == GetType());
            if (module != null)
            {
                var model = _dispatcher.GetInstance<IProcessConnectionsViewModel>() as IProcessConnectionsViewModel;
                module.ViewModel = model;
                ViewModel = model;
                module.View = this;
                module.ViewModel = model;
            }

            InitializeComponent();
            SetEvents();
        }

        #endregion

        #region Protected Methods

        protected override void SetEvents()
        {
            var vm = ViewModel as IProcessConnectionsViewModel;
            if (vm == null)
            {
                return;
            }

            base.SetEvents();
            SetDataGridEvents(ContentGrid);

            ViewModel.Updated += delegate
            {
                // ShowContent is false whenever the refreshed list is empty.
                vm.ShowContent = vm.PrimaryViewItems.Any();
            };

            ViewModel.BuildCompleted += delegate
            {
                vm.FirstSort(ContentGrid.Columns.First(), ListSortDirection.Ascending);
                vm.ShowContent = vm.PrimaryViewItems.Any();
            };

            ViewModel.OpenProperties += delegate
            {
                var v = new ConnectionPropertiesView(vm.CurrentViewItem, _dispatcher.IsTaskManagerMode);
                // ShowDialog blocks until the properties window closes.
                v.ShowDialog();
            };

            // Starts the build with a five-second refresh, compared with two seconds for processes
            // and 0 for modules.
            ViewModel.BuildUI((long)Enums.UpdateSpeedType.FiveSeconds, false);
        }

        protected override void SetDataGridEvents(DataGrid grid)
        {
            base.SetDataGridEvents(grid);

            grid.ContextMenuOpening += delegate (object s, ContextMenuEventArgs e)
            {
                // OriginalSource is the element actually clicked, so its DataContext is the item
                // under the pointer.
                object o = ((FrameworkElement)e.OriginalSource).DataContext;
                // Marking the event handled suppresses the menu when the clicked element's data is
                // not a connection model.
                if (!o.GetType().InheritsFrom<IConnectionModel>())
                {
                    e.Handled = true;
                    return;
                }

                ViewModel.ContextMenuOpening(o as IConnectionModel);
            };
        }

        #endregion
    }
}
