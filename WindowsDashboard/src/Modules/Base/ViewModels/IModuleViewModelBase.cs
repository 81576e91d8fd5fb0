/*
 * Extends the content view model for modules that list items of type T. It adds a full
 * PrimaryViewItems collection and a FilteredViewItems collection with their counts, the current
 * item, the sort column and direction, a search provider and command, and toolbar areas. It also
 * exposes a logging service, a shell view model under the name Dispatcher, row handlers for
 * context-menu opening and double-click, and Sorting and Sorted events with On… raisers.
 */
using System;
using System.Windows.Controls;
using Prisarex.Extensions.MVVM.Interfaces;
using WindowsDashboard.Controls.Search.Commands;
using WindowsDashboard.Controls.Search.Models;
using WindowsDashboard.Controls.Search.Providers;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Shell.ViewModels;
using Prisarex.Extensions.Models;

namespace WindowsDashboard.Modules.Base.ViewModels
{
	public interface IModuleViewModelBase<T> : IContentViewModelBase
	{
        ILoggingService LoggingService { get; }

        IShellViewModel Dispatcher { get; set; }
        
        IObservableCollectionEx<T> PrimaryViewItems { get; set; }

        int RecordCount { get; }

        IObservableCollectionEx<T> FilteredViewItems { get; set; }

        int FilteredRecordCount { get; }
        
        T CurrentViewItem { get; set; }

        DataGridColumn SortColumn { get; set; }

        System.ComponentModel.ListSortDirection SortDirection { get; set; }

        /// <summary>
        /// Shares T with the view items, so searches run over the same item type the grid lists.
        /// </summary>
        ISearchProvider<T> SearchProvider { get; }

        Action OnSearchAction { get; }

		SearchCommand<T> SearchCommand { get; }

        IObservableCollectionEx<IToolBarArea> ToolBarAreas { get; set; }

		IToolBarArea SelectedToolBarArea { get; set; }

        System.Threading.Tasks.Task InitializeBuildComponents();

        void SetToolBarAreas();

        void ResetStatusMarkers();

        void DeleteInactiveItems();

        void GoToRelatedProcess();

        string GetProcessNameById(int id);

        IObservableCollectionEx<ISearchItem> BuildSearchItems();
		
        System.Threading.Tasks.Task UpdateSort();

        void FirstSort(DataGridColumn sc, System.ComponentModel.ListSortDirection sd);

        void ContextMenuOpening(T instance);
        
        void DataGridRowDoubleClick(T instance);
        
        event EventHandler Sorting;

        void OnSorting(object sender, EventArgs e);
        
        event EventHandler Sorted;

        void OnSorted(object sender, EventArgs e);
    }
}
