using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Prisarex.Extensions;
using Prisarex.Extensions.Models;
using Prisarex.WMI.Events;
using WindowsDashboard.Controls.Search.Models;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Events.Commands;
using WindowsDashboard.Modules.Events.Controllers;
using WindowsDashboard.Modules.Events.Models;
using WindowsDashboard.Shell.ViewModels;
using static WindowsDashboard.Enums;

namespace WindowsDashboard.Modules.Events.ViewModels
{
    /// <summary>
    /// The Application, Security and System log entries of the last UserSettings.EventRangeInHours
    /// hours. The rows hold only the types whose Show flag is on; the status bar counts every type.
    /// </summary>
    public class EventsViewModel : ModuleViewModelBase<IEventModel>, IEventsViewModel
    {
        private IEventInfoProvider _eventInfoProvider;
        private bool _showInfo = true;
        private bool _showWarnings = true;
        private bool _showErrors = true;
        private bool _showCritical = true;
        private bool _showAudits = true;
        private string _statusBarCurrentViewText;
        private string _statusBarInfoEventsText = "0";
        private string _statusBarWarningEventsText = "0";
        private string _statusBarErrorEventsText = "0";
        private string _statusBarCriticalEventsText = "0";
        private string _statusBarAuditEventsText = "0";
        private Dictionary<EventTypes, int> _totals = new Dictionary<EventTypes, int>();

        public EventsViewModel(ILoggingService loggingService, IShellViewModel dispatcher)
            : base(loggingService, dispatcher)
        {
            OpenPropertiesCommand = new OpenPropertiesCommand<IEventModel>(this);
            GetSupportCommand = new GetSupportCommand(this);
            _statusBarCurrentViewText = GetCurrentViewText();
        }

        #region Properties

        public bool ShowInfo
        {
            get => _showInfo;
            set => NotifyOfChange(() => ShowInfo, value, ref _showInfo, OnFilterChanged);
        }

        public bool ShowWarnings
        {
            get => _showWarnings;
            set => NotifyOfChange(() => ShowWarnings, value, ref _showWarnings, OnFilterChanged);
        }

        public bool ShowErrors
        {
            get => _showErrors;
            set => NotifyOfChange(() => ShowErrors, value, ref _showErrors, OnFilterChanged);
        }

        public bool ShowCritical
        {
            get => _showCritical;
            set => NotifyOfChange(() => ShowCritical, value, ref _showCritical, OnFilterChanged);
        }

        public bool ShowAudits
        {
            get => _showAudits;
            set => NotifyOfChange(() => ShowAudits, value, ref _showAudits, OnFilterChanged);
        }

        public string StatusBarCurrentViewText
        {
            get => _statusBarCurrentViewText;
            set => NotifyOfChange(value, ref _statusBarCurrentViewText);
        }

        public string StatusBarInfoEventsText
        {
            get => _statusBarInfoEventsText;
            set => NotifyOfChange(value, ref _statusBarInfoEventsText);
        }

        public string StatusBarWarningEventsText
        {
            get => _statusBarWarningEventsText;
            set => NotifyOfChange(value, ref _statusBarWarningEventsText);
        }

        public string StatusBarErrorEventsText
        {
            get => _statusBarErrorEventsText;
            set => NotifyOfChange(value, ref _statusBarErrorEventsText);
        }

        public string StatusBarCriticalEventsText
        {
            get => _statusBarCriticalEventsText;
            set => NotifyOfChange(value, ref _statusBarCriticalEventsText);
        }

        public string StatusBarAuditEventsText
        {
            get => _statusBarAuditEventsText;
            set => NotifyOfChange(value, ref _statusBarAuditEventsText);
        }

        public OpenPropertiesCommand<IEventModel> OpenPropertiesCommand { get; set; }

        public GetSupportCommand GetSupportCommand { get; set; }

        #endregion

        #region Methods

        public override Task InitializeBuildComponents()
        {
            _eventInfoProvider = new EventInfoProvider(CurrentManagementScope);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Queries the range again on every pass; rows are kept by log and record number.
        /// </summary>
        public override void ProcessData()
        {
            if (IsFirstLoad == false && IsControlInFocus == false)
            {
                base.ProcessData();
                return;
            }

            var now = DateTime.Now;
            _eventInfoProvider.UpdateQuery(now.AddHours(-App.UserSettings.EventRangeInHours), now);
            _eventInfoProvider.Refresh();
            var events = _eventInfoProvider.Results.Select(EventsController.CreateModel).ToArray();

            _totals = events.GroupBy(e => e.Type).ToDictionary(g => g.Key, g => g.Count());

            ResetStatusMarkers();
            var rows = PrimaryViewItems.ToDictionary(r => r.LogFile + r.RecordNumber);
            foreach (var evt in events.Where(e => IsShown(e.Type)))
            {
                if (rows.TryGetValue(evt.LogFile + evt.RecordNumber, out var row))
                    row.IsActive = true;
                else
                    PrimaryViewItems.Add(evt);
            }

            DeleteInactiveItems();
            base.ProcessData();
        }

        public override void UpdateFormattedTotals()
        {
            StatusBarInfoEventsText = GetTotal(EventTypes.Info);
            StatusBarWarningEventsText = GetTotal(EventTypes.Warn);
            StatusBarErrorEventsText = GetTotal(EventTypes.Error);
            StatusBarCriticalEventsText = GetTotal(EventTypes.Critical);
            StatusBarAuditEventsText = GetTotal(EventTypes.Audit);
            StatusBarCurrentViewText = GetCurrentViewText();
        }

        public void GetSupportLink(EventSupportLink supportType)
        {
            EventsController.GetSupportLink(supportType, CurrentViewItem);
        }

        public override void BuildExportCSV(StringBuilder sb, char delim)
        {
            sb.AppendLine(string.Join(delim.ToString(), "Record", "Log", "Type", "Date and Time", "Event ID", "Source", "Message"));

            foreach (var item in FilteredViewItems)
            {
                sb.AppendLine(string.Join(delim.ToString(), item.RecordNumber, item.LogFile, item.TypeName, item.TimeGenerated,
                                          item.EventCode, item.SourceName, ExportField(item.Message, delim)));
            }

            base.BuildExportCSV(sb, delim);
        }

        public override void SetToolBarAreas()
        {
            ToolBarAreas = new ObservableCollectionEx<IToolBarArea>
            {
                new ToolBarArea("Search", ToolBarAreaType.Search, this, false, true),
                new ToolBarArea("Filter", ToolBarAreaType.EventFilter, this)
            };

            base.SetToolBarAreas();
        }

        public override IObservableCollectionEx<ISearchItem> BuildSearchItems()
        {
            return new ObservableCollectionEx<ISearchItem>
            {
                new SearchItem<IEventModel, string>(x => x.Message, "Message"),
                new SearchItem<IEventModel, string>(x => x.SourceName, "Source"),
                new SearchItem<IEventModel, int>(x => x.EventCode, "Event ID"),
                new SearchItem<IEventModel, string>(x => x.LogFile, "Log"),
                new SearchItem<IEventModel, string>(x => x.TypeName, "Type"),
                new SearchItem<IEventModel, int>(x => x.RecordNumber, "Record")
            };
        }

        /// <summary>
        /// A changed filter is applied by the next pass, which is started at once.
        /// </summary>
        private void OnFilterChanged()
        {
            StatusBarCurrentViewText = GetCurrentViewText();
            if (IsLoaded)
                UpdateAsync();
        }

        /// <summary>
        /// Unknown types have no filter and are always shown.
        /// </summary>
        private bool IsShown(EventTypes type)
        {
            switch (type)
            {
                case EventTypes.Info: return ShowInfo;
                case EventTypes.Warn: return ShowWarnings;
                case EventTypes.Error: return ShowErrors;
                case EventTypes.Critical: return ShowCritical;
                case EventTypes.Audit: return ShowAudits;
                default: return true;
            }
        }

        private string GetTotal(EventTypes type) =>
            (_totals.TryGetValue(type, out var count) ? count : 0).ToString("#,##0");

        private string GetCurrentViewText()
        {
            var types = new[] { EventTypes.Info, EventTypes.Warn, EventTypes.Error, EventTypes.Critical, EventTypes.Audit };
            var shown = types.Where(IsShown).Select(t => t.ToDescription()).ToArray();
            return shown.Length == types.Length ? "All" : shown.Length == 0 ? "None" : string.Join(", ", shown);
        }

        #endregion
    }
}
