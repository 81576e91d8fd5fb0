/*
 * Shows sessions in a data grid backed by the base class's view model. SetEvents wires that view
 * model's events: updates toggle content visibility, build completion first sorts ascending on the
 * first column, and disconnect and message requests are carried out; then BuildUI starts with
 * 10000 and false. The grid's context menu opens only over elements whose data context inherits
 * from ISessionModel.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prisarex.Extensions;
using WindowsDashboard.Modules.Sessions.ViewModels;
using WindowsDashboard.Modules.Sessions.Models;
using WindowsDashboard.Shell.ViewModels;

namespace WindowsDashboard.Modules.Sessions.Views
{
    /// <summary>Interaction logic for SessionsView.xaml</summary>
    public sealed partial class SessionsView : SessionsViewBase
    {
        readonly IShellViewModel _dispatcher;

        public SessionsView() : base()
        {
            _dispatcher = App.GlobalMembers.Dispatcher;
            InitializeComponent();
            SetEvents();
        }

        protected override void SetEvents()
        {
            var vm = ViewModel as ISessionsViewModel;
            // When ViewModel is not an ISessionsViewModel, no events are wired and BuildUI never
            // runs.
            if (vm == null)
                return;

            base.SetEvents();
            SetDataGridEvents(ContentGrid);

            vm.Updated += delegate
            {
                vm.ShowContent = vm.PrimaryViewItems.Any();
            };
            vm.BuildCompleted += delegate
            {
                vm.FirstSort(ContentGrid.Columns.First(), ListSortDirection.Ascending);
                vm.ShowContent = vm.PrimaryViewItems.Any();
            };
            vm.EndRemoteConnection += delegate
            {
                // clicking on "disconnect" triggers immediately...
                vm.Dispatcher.Disconnect();
            };
            vm.SendMessage += delegate
            {
                // The task-manager mode flag becomes the dialog's topmost setting, and ShowDialog
                // blocks until the dialog closes.
                new SendMessageView(vm.CurrentViewItem, _dispatcher.IsTaskManagerMode).ShowDialog();
            };

            vm.BuildUI(10000, false);
        }

        protected override void SetDataGridEvents(DataGrid grid)
        {
            base.SetDataGridEvents(grid);
            grid.ContextMenuOpening += (s, e) =>
            {
                var d = ((FrameworkElement)e.OriginalSource).DataContext;
                if (d == null)
                {
                    // Setting Handled suppresses the menu when the clicked element carries no
                    // data.
                    e.Handled = true;
                    return;
                }

                // check the type of Class...
                if (!d.GetType().InheritsFrom<ISessionModel>())
                {
                    e.Handled = true;
                    return;
                }

                ViewModel.ContextMenuOpening(d as ISessionModel);
            };
        }
    }

    public class SessionsViewBase : Modules.Base.Views.ScreenBase<ISessionModel> { };
}
