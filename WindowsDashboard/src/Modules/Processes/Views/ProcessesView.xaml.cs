/*
 * Code-behind for the main process grid. Once a processes view model is present, SetEvents does
 * the wiring: it builds grid columns on demand from the view model's column models, scrolls a
 * selected process into view, ends the selected process on Delete when allowed and opens a modal
 * properties dialog on request. The context menu appears only over rows that hold a process with a
 * nonzero ID, and the build starts with a two-second refresh.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using Prisarex.Extensions;

using WindowsDashboard.Controls;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Modules.Processes.ViewModels;
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Shell.Models;
using WindowsDashboard.Shell.ViewModels;


namespace WindowsDashboard.Modules.Processes.Views
{
    public sealed partial class ProcessesView : ProcessesViewBase
    {
        #region Private Fields

        private readonly IShellViewModel _dispatcher;

        #endregion

        #region Public Constructors

        public ProcessesView()
        {
            // Unlike the other process views, the constructor does not assign ViewModel. SetEvents
            // wires nothing unless ViewModel is an IProcessesViewModel by this point.
            _dispatcher = App.GlobalMembers.Dispatcher;

            InitializeComponent();
            SetEvents();
        }

        #endregion

        #region Protected Methods

        protected override void SetEvents()
        {
            var vm = ViewModel as IProcessesViewModel;
            if (vm == null)
            {
                return;
            }

            base.SetEvents();
            SetDataGridEvents(ContentGrid);

            ViewModel.BuildCompleted += delegate
            {
                vm.FirstSort(ContentGrid.Columns.First(), ListSortDirection.Ascending);
            };

            vm.OpenProperties += delegate
            {
                var v = new ProcessPropertiesView(_dispatcher.IsTaskManagerMode);
                v.ShowDialog();
            };

            // Starts the build with a two-second refresh.
            ViewModel.BuildUI((long)Enums.UpdateSpeedType.TwoSeconds, false);
        }

        protected override void SetDataGridEvents(DataGrid grid)
        {
            var vm = ViewModel as IProcessesViewModel;
            if (vm == null)
            {
                return;
            }

            base.SetDataGridEvents(grid);

            // The view model decides when columns are built by raising SetColumnsEvent, and each
            // raise adds a full set of columns to the grid.
            vm.SetColumnsEvent += delegate
            {
                SetDataGridColumns();
            };

            vm.ProcessSelected += delegate
            {
                // ScrollIntoView brings the newly selected process row into sight.
                grid.ScrollIntoView(vm.CurrentViewItem);
            };

            // Delete makes a round trip. DataGridPreviewKeyDown calls OnDeletePressed, the view
            // model raises DeletePressed, and this handler ends the process only if
            // CanKillProcesses allows it.
            vm.DeletePressed += delegate
            {
                if (!vm.CanKillProcesses())
                {
                    return;
                }

                vm.EndProcess();
            };

            grid.ContextMenuOpening += (s, e) =>
             {
                 object o = ((FrameworkElement)e.OriginalSource).DataContext;
                 if (o == null)
                 {
                     e.Handled = true;
                     return;
                 }

                 var process = o as IProcessModel;
                 // Rows with process ID 0 get no menu, which is the same rule
                 // ProcessPriorityCommand uses to disable priority changes.
                 if (process == null || process.IDProcess == 0)
                 {
                     e.Handled = true;
                     return;
                 }

                 if (!o.GetType().InheritsFrom<IProcessModel>())
                 {
                     e.Handled = true;
                     return;
                 }

                 // The clicked process is passed to the view model as the menu opens.
                 ViewModel.ContextMenuOpening(process);
             };
        }

        #endregion

        #region Public Methods

        public override void DataGridPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Delete is marked handled, so the grid's own delete does not run for it; every
            // other key keeps the grid's default handling.
            e.Handled = e.Key == Key.Delete;
            var vm = ViewModel as IProcessesViewModel;
            if (vm == null)
            {
                return;
            }

            // The base handler runs after Handled is set, so it sees Delete already marked
            // handled.
            base.DataGridPreviewKeyDown(sender, e);

            switch (e.Key)
            {
                case Key.Delete:
                    vm.OnDeletePressed(this, null);
                    break;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds one grid column for each entry of vm.ColumnItems, in list order. The cell binds
        /// one-way to the entry's PropertyName, sorting uses its SortMemberPath, and the width and
        /// header come from the entry.
        /// </summary>
        private void SetDataGridColumns()
        {
            var vm = ViewModel as IProcessesViewModel;
            if (vm == null)
            {
                return;
            }

            Application app = Application.Current;
            // The six styles are looked up once for all columns, and FindResource throws if a key
            // is missing from the application resources.
            var leftStyle = app.FindResource("LeftAlignTextStyle") as Style;
            var centeredStyle = app.FindResource("CenterAlignTextStyle") as Style;
            var rightStyle = app.FindResource("RightAlignTextStyle") as Style;
            var cellStyle = app.FindResource("CellHeaderStyle") as Style;
            var headerCenteredStyle = app.FindResource("CellHeaderCenterStyle") as Style;
            var headerRightStyle = app.FindResource("CellHeaderRightStyle") as Style;

            foreach (IProcessColumnModel c in vm.ColumnItems)
            {
                var binding = new Binding(c.PropertyName) { Mode = BindingMode.OneWay };
                var visibilityConverter = Application.Current.FindResource("BooleanToVisibilityConverter") as IValueConverter;

                var column = new DataGridTextColumnWithTag
                {
                    Binding = binding,
                    SortMemberPath = c.SortMemberPath,
                    Width = c.Width,
                    Header = c.Title
                };

                // An alignment other than Left, Center or Right leaves the column's default
                // element and header styles.
                switch (c.CellAlignment)
                {
                    case ColumnCellAlignmentType.Left:
                        column.ElementStyle = leftStyle;
                        column.HeaderStyle = cellStyle;
                        break;

                    case ColumnCellAlignmentType.Center:
                        column.ElementStyle = centeredStyle;
                        column.HeaderStyle = headerCenteredStyle;
                        break;

                    case ColumnCellAlignmentType.Right:
                        column.ElementStyle = rightStyle;
                        column.HeaderStyle = headerRightStyle;
                        break;
                }

                // Column visibility stays bound to the column model's IsVisible, so a later change
                // to that value shows or hides the column without rebuilding it.
                BindingOperations.SetBinding(column,
                                             DataGridColumn.VisibilityProperty,
                                             new Binding("IsVisible")
                                             {
                                                 Source = c,
                                                 Converter = visibilityConverter
                                             });

                ContentGrid.Columns.Add(column);
            }
        }

        #endregion
    }
}
