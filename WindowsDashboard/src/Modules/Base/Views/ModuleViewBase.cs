using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using WindowsDashboard.Modules.Base.ViewModels;

namespace WindowsDashboard.Modules.Base.Views
{
    /// <summary>
    /// Base of the module pages and process tabs: ViewModel is also the DataContext, and
    /// SetDataGridEvents joins a grid to the view model's rows, selection, sort and double-click.
    /// </summary>
    public class ModuleViewBase<T> : UserControl, IDisposable
    {
        private IModuleViewModelBase<T> _viewModel;

        public IModuleViewModelBase<T> ViewModel
        {
            get => _viewModel;
            set
            {
                _viewModel = value;
                DataContext = value;
            }
        }

        /// <summary>
        /// Subclasses call it first, then attach their handlers and call BuildUI.
        /// </summary>
        protected virtual void SetEvents()
        {
        }

        /// <summary>
        /// A grid without its own ItemsSource or SelectedItem binding shows FilteredViewItems and
        /// selects into CurrentViewItem.
        /// </summary>
        protected virtual void SetDataGridEvents(DataGrid grid)
        {
            if (grid.ItemsSource == null && BindingOperations.GetBindingBase(grid, ItemsControl.ItemsSourceProperty) == null)
                grid.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(ViewModel.FilteredViewItems)));
            if (BindingOperations.GetBindingBase(grid, Selector.SelectedItemProperty) == null)
                grid.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(ViewModel.CurrentViewItem)) { Mode = BindingMode.TwoWay });

            grid.Sorting += (s, e) =>
            {
                e.Handled = true;
                foreach (var column in grid.Columns)
                    if (column != e.Column) column.SortDirection = null;

                ViewModel.SortColumn = e.Column;
                ViewModel.SortDirection = e.Column.SortDirection == ListSortDirection.Ascending
                    ? ListSortDirection.Descending
                    : ListSortDirection.Ascending;
                _ = ViewModel.UpdateSort();
            };

            grid.MouseDoubleClick += (s, e) =>
            {
                if (ItemsControl.ContainerFromElement(grid, e.OriginalSource as DependencyObject) is DataGridRow row &&
                    row.Item is T item)
                    ViewModel.DataGridRowDoubleClick(item);
            };

            grid.PreviewKeyDown += DataGridPreviewKeyDown;
        }

        public virtual void DataGridPreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Disposes the view model, which stops its refresh timer.
        /// </summary>
        public void Dispose()
        {
            ViewModel?.Dispose();
        }
    }
}
