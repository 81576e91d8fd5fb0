using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using FirstFloor.ModernUI.Windows.Controls;
using Microsoft.Win32;
using Prisarex.Extensions.Models;
using Prisarex.Extensions.MVVM.Interfaces;
using Prisarex.Extensions.MVVM.Models;
using Prisarex.Models.OperatingSystem;
using WindowsDashboard.Assets.Constants;
using WindowsDashboard.Controls.Search.Commands;
using WindowsDashboard.Controls.Search.Models;
using WindowsDashboard.Controls.Search.Providers;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Shell.ViewModels;

namespace WindowsDashboard.Modules.Base.ViewModels
{
    /// <summary>
    /// Base of the module view models. BuildUI makes the lists, awaits InitializeBuildComponents
    /// and runs the first ProcessData pass; UITimer then repeats the pass every RefreshInterval
    /// ms. ProcessData runs on a pool thread while holding the lists' lock, which the bound grids
    /// share through EnableCollectionSynchronization; everything else runs on the UI thread.
    /// </summary>
    public abstract class ModuleViewModelBase<T> : ModelBase, IModuleViewModelBase<T> where T : IModelBase
    {
        private readonly object _itemsLock = new object();
        private bool _isUpdating;
        private bool _isDisposed;
        private bool _isBusy;
        private string _busyMessage;
        private bool _showContent;
        private DateTime _lastUpdated;
        private bool _isFirstLoad;
        private bool _isLoaded;
        private bool _isUpdatable;
        private bool _isControlInFocus;
        private T _currentViewItem;
        private IObservableCollectionEx<T> _primaryViewItems;
        private IObservableCollectionEx<T> _filteredViewItems;
        private int _recordCount;
        private int _filteredRecordCount;
        private ISearchProvider<T> _searchProvider;
        private IObservableCollectionEx<IToolBarArea> _toolBarAreas;
        private IToolBarArea _selectedToolBarArea;

        protected ModuleViewModelBase(ILoggingService loggingService, IShellViewModel dispatcher)
        {
            LoggingService = loggingService;
            Dispatcher = dispatcher;
            _busyMessage = DialogConstants.DefaultBusyMessage;
            _showContent = true;
            _isFirstLoad = true;
            _isUpdatable = true;
            FirstLoadWaitThreshold = 1;
            MenuRefreshCommand = new MenuRefreshCommand(this);
            ExportCommand = new ExportCommand(this);
            SearchCommand = new SearchCommand<T>(this);
            OnSearchAction = ApplySearch;
            UpdateMenuSpeed = ms => InvokeUpdateTimer(ms);
        }

        #region Properties

        public ILoggingService LoggingService { get; }
        public IShellViewModel Dispatcher { get; set; }

        public bool IsBusy
        {
            get => _isBusy;
            set => NotifyOfChange(() => IsBusy, value, ref _isBusy);
        }

        public string BusyMessage
        {
            get => _busyMessage;
            set => NotifyOfChange(() => BusyMessage, value, ref _busyMessage);
        }

        public bool ShowContent
        {
            get => _showContent;
            set => NotifyOfChange(() => ShowContent, value, ref _showContent);
        }

        public DateTime LastUpdated
        {
            get => _lastUpdated;
            set => NotifyOfChange(() => LastUpdated, value, ref _lastUpdated);
        }

        public DateTime LoadTimeStart { get; private set; }
        public DateTime LoadTimeEnd { get; private set; }
        public DispatcherTimer UITimer { get; set; }
        public long RefreshInterval { get; set; }
        public int RefreshCounter { get; set; }
        public int FirstLoadWaitThreshold { get; set; }
        public ManagementScope CurrentManagementScope { get; set; }
        public IOperatingSystemStaticInfo OperatingSystemStaticInfo { get; set; }
        public bool UsePushUpdates { get; set; }

        /// <summary>
        /// Set by the page while it is shown; the modules skip their queries while it is false.
        /// </summary>
        public bool IsControlInFocus
        {
            get => _isControlInFocus;
            set => NotifyOfChange(() => IsControlInFocus, value, ref _isControlInFocus);
        }

        /// <summary>
        /// Gates the timer, MenuRefreshCommand and ExportCommand.
        /// </summary>
        public bool IsUpdatable
        {
            get => _isUpdatable;
            set => NotifyOfChange(() => IsUpdatable, value, ref _isUpdatable);
        }

        /// <summary>
        /// True until FirstLoadWaitThreshold passes have run, the build pass included.
        /// </summary>
        public bool IsFirstLoad
        {
            get => _isFirstLoad;
            set => NotifyOfChange(() => IsFirstLoad, value, ref _isFirstLoad);
        }

        public bool IsLoaded
        {
            get => _isLoaded;
            set => NotifyOfChange(() => IsLoaded, value, ref _isLoaded);
        }

        public T CurrentViewItem
        {
            get => _currentViewItem;
            set => NotifyOfChange(() => CurrentViewItem, value, ref _currentViewItem);
        }

        public IObservableCollectionEx<T> PrimaryViewItems
        {
            get => _primaryViewItems;
            set => NotifyOfChange(() => PrimaryViewItems, value, ref _primaryViewItems);
        }

        public IObservableCollectionEx<T> FilteredViewItems
        {
            get => _filteredViewItems;
            set => NotifyOfChange(() => FilteredViewItems, value, ref _filteredViewItems);
        }

        public int RecordCount
        {
            get => _recordCount;
            private set => NotifyOfChange(() => RecordCount, value, ref _recordCount);
        }

        public int FilteredRecordCount
        {
            get => _filteredRecordCount;
            private set => NotifyOfChange(() => FilteredRecordCount, value, ref _filteredRecordCount);
        }

        public DataGridColumn SortColumn { get; set; }
        public ListSortDirection SortDirection { get; set; }

        public ISearchProvider<T> SearchProvider
        {
            get => _searchProvider;
            private set => NotifyOfChange(() => SearchProvider, value, ref _searchProvider);
        }

        public Action OnSearchAction { get; }
        public SearchCommand<T> SearchCommand { get; }

        public IObservableCollectionEx<IToolBarArea> ToolBarAreas
        {
            get => _toolBarAreas;
            set => NotifyOfChange(() => ToolBarAreas, value, ref _toolBarAreas);
        }

        public IToolBarArea SelectedToolBarArea
        {
            get => _selectedToolBarArea;
            set => NotifyOfChange(() => SelectedToolBarArea, value, ref _selectedToolBarArea);
        }

        public MenuRefreshCommand MenuRefreshCommand { get; set; }
        public ExportCommand ExportCommand { get; set; }

        /// <summary>
        /// Target of the refresh-speed menu: the chosen interval in ms, 0 pausing the timer.
        /// </summary>
        public Action<int> UpdateMenuSpeed { get; }

        #endregion

        #region Build and refresh

        /// <summary>
        /// Views subscribe to Build, BuildCompleted and Updated before they call this. A timeout
        /// of 0 or usePushUpdates leaves the timer off.
        /// </summary>
        public async void BuildUI(long timeout = (long)Enums.UpdateSpeedType.TwoSeconds, bool usePushUpdates = false)
        {
            IsBusy = true;
            LoadTimeStart = DateTime.Now;
            UsePushUpdates = usePushUpdates;
            OnBuild(EventArgs.Empty);

            var globals = App.GlobalMembers;
            CurrentManagementScope = globals.CurrentConnection?.Manage;
            OperatingSystemStaticInfo = globals.OperatingSystemStaticInfo;

            PrimaryViewItems = CreateItems();
            FilteredViewItems = CreateItems();
            SearchProvider = new SearchProvider<T>(PrimaryViewItems, BuildSearchItems());
            SetToolBarAreas();

            try
            {
                await InitializeBuildComponents();
                await ProcessDataAsync();
                UpdateUI();
                IsLoaded = true;
            }
            catch (Exception ex)
            {
                LoggingService.WriteException($"Error building {GetType().Name}", ex);
            }

            LoadTimeEnd = DateTime.Now;
            IsBusy = false;
            OnBuildCompleted(EventArgs.Empty);
            CountPass();
            // Disconnect may dispose the view model while its first build runs.
            if (!_isDisposed) InvokeUpdateTimer(timeout);
        }

        public async void UpdateAsync(Action onCompleted = null)
        {
            if (!_isUpdating)
            {
                _isUpdating = true;
                try
                {
                    OnUpdating(this, EventArgs.Empty);
                    await ProcessDataAsync();
                    UpdateUI();
                    OnUpdated(this, EventArgs.Empty);
                    CountPass();
                }
                catch (Exception ex)
                {
                    LoggingService.WriteException($"Error updating {GetType().Name}", ex);
                }
                finally
                {
                    _isUpdating = false;
                }
            }

            onCompleted?.Invoke();
        }

        public void InvokeUpdateTimer(long ms)
        {
            RefreshInterval = ms;
            if (UITimer == null)
            {
                UITimer = new DispatcherTimer();
                UITimer.Tick += UITimerTick;
            }

            UITimer.Stop();
            if (ms <= 0 || UsePushUpdates)
                return;

            UITimer.Interval = TimeSpan.FromMilliseconds(ms);
            UITimer.Start();
        }

        public void UITimerTick(object sender, EventArgs e)
        {
            if (IsUpdatable)
                UpdateAsync();
        }

        public Task ProcessDataAsync()
        {
            return Task.Run(() =>
            {
                lock (_itemsLock)
                {
                    ProcessData();
                    LastUpdated = DateTime.Now;
                }
            });
        }

        public virtual Task InitializeBuildComponents() => Task.FromResult(false);

        /// <summary>
        /// Runs off the UI thread. Overrides call it last: it builds the status texts and applies the
        /// search to FilteredViewItems. ProcessDataAsync stamps LastUpdated after each pass.
        /// </summary>
        public virtual void ProcessData()
        {
            UpdateFormattedTotals();
            SearchProvider?.Update();
            SyncFilteredItems();
        }

        /// <summary>
        /// Runs on the UI thread after each pass; keeps the grid in its sort order while shown,
        /// without the Sorting and Sorted events of a user's sort.
        /// </summary>
        public virtual void UpdateUI()
        {
            if (IsControlInFocus)
                ApplySort();
        }

        public virtual void UpdateFormattedTotals() { }

        public virtual void ResetStatusMarkers()
        {
            foreach (var item in PrimaryViewItems)
                item.IsActive = false;
        }

        public virtual void DeleteInactiveItems()
        {
            RemoveInactive(PrimaryViewItems);
            RemoveInactive(FilteredViewItems);
        }

        private static void RemoveInactive(IObservableCollectionEx<T> items)
        {
            for (var i = items.Count - 1; i >= 0; i--)
                if (!items[i].IsActive) items.RemoveAt(i);
        }

        private void CountPass()
        {
            if (++RefreshCounter >= FirstLoadWaitThreshold)
                IsFirstLoad = false;
        }

        private IObservableCollectionEx<T> CreateItems()
        {
            var items = new ObservableCollectionEx<T>();
            BindingOperations.EnableCollectionSynchronization(items, _itemsLock);
            return items;
        }

        #endregion

        #region Search and sort

        public virtual void SetToolBarAreas()
        {
            SelectedToolBarArea = ToolBarAreas?.FirstOrDefault(x => x.IsSelected) ?? ToolBarAreas?.FirstOrDefault();
        }

        public virtual IObservableCollectionEx<ISearchItem> BuildSearchItems() => new ObservableCollectionEx<ISearchItem>();

        private async void ApplySearch()
        {
            try
            {
                await Task.Run(() =>
                {
                    lock (_itemsLock)
                    {
                        SearchProvider.Search();
                        SyncFilteredItems();
                    }
                });
            }
            catch (Exception ex)
            {
                LoggingService.WriteException("Error Searching", ex);
            }
        }

        /// <summary>
        /// Makes FilteredViewItems hold the rows the search provider lets through, in the order of
        /// PrimaryViewItems, keeping the row objects already there.
        /// </summary>
        private void SyncFilteredItems()
        {
            var visible = new HashSet<T>(SearchProvider?.FilteredItems ?? PrimaryViewItems);
            for (var i = FilteredViewItems.Count - 1; i >= 0; i--)
                if (!visible.Remove(FilteredViewItems[i])) FilteredViewItems.RemoveAt(i);

            foreach (var item in PrimaryViewItems)
                if (visible.Contains(item)) FilteredViewItems.Add(item);

            RecordCount = PrimaryViewItems.Count;
            FilteredRecordCount = FilteredViewItems.Count;
        }

        public void FirstSort(DataGridColumn sc, ListSortDirection sd)
        {
            SortColumn = sc;
            SortDirection = sd;
            _ = UpdateSort();
        }

        /// <summary>
        /// Applies SortColumn and SortDirection to the grid's view of the lists, between Sorting
        /// and Sorted.
        /// </summary>
        public async Task UpdateSort()
        {
            if (SortColumn == null)
                return;

            OnSorting(this, EventArgs.Empty);
            // Lets a busy overlay raised by Sorting render before the rows are re-sorted.
            await System.Windows.Threading.Dispatcher.Yield(DispatcherPriority.Background);
            ApplySort();
            OnSorted(this, EventArgs.Empty);
        }

        private void ApplySort()
        {
            if (SortColumn == null)
                return;

            SortColumn.SortDirection = SortDirection;
            var sort = new SortDescription(SortColumn.SortMemberPath, SortDirection);
            foreach (var items in new[] { PrimaryViewItems, FilteredViewItems })
            {
                var view = CollectionViewSource.GetDefaultView(items);
                if (view == null) continue;
                using (view.DeferRefresh())
                {
                    view.SortDescriptions.Clear();
                    view.SortDescriptions.Add(sort);
                }
            }
        }

        #endregion

        #region Rows, export and properties

        public virtual void GoToRelatedProcess()
        {
            if (CurrentViewItem is IHasProcessId item)
                Dispatcher.GoToProcess(item.ProcessId);
        }

        public virtual string GetProcessNameById(int id) => Dispatcher.GetProcessNameById(id);

        public virtual void ContextMenuOpening(T instance) => CurrentViewItem = instance;

        public virtual void DataGridRowDoubleClick(T instance)
        {
            CurrentViewItem = instance;
            OpenPropertiesDialogue();
        }

        /// <summary>
        /// The base rows, after the module's rows: when the data was last refreshed.
        /// </summary>
        public virtual void BuildExportCSV(StringBuilder sb, char delim)
        {
            sb.AppendLine($"Last Updated{delim}{LastUpdated.ToString(GeneralConstants.DefaultDateTimeFormat)}");
        }

        /// <summary>
        /// One exported text field: text holding the delimiter, a quote or a line break is put in
        /// quotes, its quotes doubled, so it stays one column; other text is written as it is.
        /// </summary>
        protected static string ExportField(object value, char delim)
        {
            var text = value?.ToString() ?? "";
            return text.IndexOfAny(new[] { delim, '"', '\r', '\n' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Writes BuildExportCSV's text, separated by GeneralConstants.ExportDelimiter, to a file
        /// the user picks.
        /// </summary>
        public void ExportToCSV()
        {
            var dialog = new SaveFileDialog
            {
                Filter = "CSV (*.csv)|*.csv",
                FileName = $"{GetType().Name.Replace("ViewModel", "")}_{DateTime.Now:yyyyMMdd_HHmmss}.csv"
            };
            if (dialog.ShowDialog() != true)
                return;

            var sb = new StringBuilder();
            lock (_itemsLock)
            {
                BuildExportCSV(sb, GeneralConstants.ExportDelimiter);
            }

            try
            {
                File.WriteAllText(dialog.FileName, sb.ToString(), Encoding.UTF8);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                ModernDialog.ShowMessage(DialogConstants.FileLocked, "Export", MessageBoxButton.OK);
            }
        }

        public void OpenPropertiesDialogue() => OnOpenProperties(this, EventArgs.Empty);

        /// <summary>
        /// Stops the refresh timer.
        /// </summary>
        public void Dispose()
        {
            _isDisposed = true;
            if (UITimer == null)
                return;

            UITimer.Stop();
            UITimer.Tick -= UITimerTick;
            UITimer = null;
        }

        #endregion

        #region Events

        public event EventHandler Build;
        public void OnBuild(EventArgs e) => Build?.Invoke(this, e);

        public event EventHandler BuildCompleted;
        public void OnBuildCompleted(EventArgs e) => BuildCompleted?.Invoke(this, e);

        public event EventHandler Updating;
        public void OnUpdating(object sender, EventArgs e) => Updating?.Invoke(sender, e);

        public event EventHandler Updated;
        public void OnUpdated(object sender, EventArgs e) => Updated?.Invoke(sender, e);

        public event EventHandler Sorting;
        public void OnSorting(object sender, EventArgs e) => Sorting?.Invoke(sender, e);

        public event EventHandler Sorted;
        public void OnSorted(object sender, EventArgs e) => Sorted?.Invoke(sender, e);

        public event EventHandler OpenProperties;
        public void OnOpenProperties(object sender, EventArgs e) => OpenProperties?.Invoke(sender, e);

        #endregion
    }
}
