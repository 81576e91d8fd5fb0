/*
 * Runs the network connections list. ProcessData pulls the current connections from
 * ConnectionController and merges them into PrimaryViewItems by local and foreign address. Along
 * the way it counts established, listening and close-wait rows, then hands off to the base class.
 * UpdateFormattedTotals turns those counts into status-bar text. Context menu and double-click
 * handlers set CurrentViewItem, which the related-process, online-search and properties actions
 * then act on. Process names are resolved through the shell dispatcher, and BuildExportCSV and
 * BuildSearchItems define the exported and searchable columns.
 */
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using Prisarex.Extensions.Models;
using WindowsDashboard.Controls.Search.Models;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Connections.Commands;
using WindowsDashboard.Modules.Connections.Controllers;
using WindowsDashboard.Modules.Connections.Models;
using WindowsDashboard.Shell.ViewModels;

namespace WindowsDashboard.Modules.Connections.ViewModels
{
    public class ConnectionsViewModel : ModuleViewModelBase<IConnectionModel>, IConnectionsViewModel
    {
        #region Fields

        /// <summary>
        /// Bound enable state for the related-process menu entry; it is set in ContextMenuOpening.
        /// </summary>
        private bool _menuRelatedProcessIsEnabled;
        /// <summary>
        /// These counts are rebuilt by every non-empty ProcessData and read only by
        /// UpdateFormattedTotals, so the status bar keeps showing the previous numbers until that
        /// method runs.
        /// </summary>
        private long _totalEstablished;
        private long _totalListen;
        private long _totalCloseWait;
        private string _statusBarEstablishedText;
        private string _statusBarListeningText;
        private string _statusBarCloseWaitText;

        #endregion

        #region Properties
        public bool MenuRelatedProcessIsEnabled
        {
            get { return _menuRelatedProcessIsEnabled; }
            set { NotifyOfChange(() => MenuRelatedProcessIsEnabled, value, ref _menuRelatedProcessIsEnabled); }
        }
        public string StatusBarEstablishedText
        {
            get
            {
                return _statusBarEstablishedText;
            }
            set
            {
                NotifyOfChange(() => StatusBarEstablishedText, value, ref _statusBarEstablishedText);
            }
        }
        public string StatusBarListeningText
        {
            get
            {
                return _statusBarListeningText;
            }
            set
            {
                NotifyOfChange(() => StatusBarListeningText, value, ref _statusBarListeningText);
            }
        }
        public string StatusBarCloseWaitText
        {
            get
            {
                return _statusBarCloseWaitText;
            }
            set
            {
                NotifyOfChange(() => StatusBarCloseWaitText, value, ref _statusBarCloseWaitText);
            }
        }
        /// <summary>
        /// Each command is constructed with this view model as its target.
        /// </summary>
        public MenuRelatedProcessCommand<IConnectionModel> MenuRelatedProcessCommand { get; set; }
        public OpenPropertiesCommand<IConnectionModel> OpenPropertiesCommand         { get; set; }
        public SearchOnlineCommand SearchOnlineCommand                               { get; }
        #endregion

        public ConnectionsViewModel(ILoggingService loggingService, IShellViewModel dispatcher) : base(loggingService, dispatcher)
        {
            // These are written through the fields without notification; "0" is also what "#,##0"
            // gives for a zero count.
            _statusBarEstablishedText = "0";
            _statusBarListeningText   = "0";
            _statusBarCloseWaitText   = "0";
            MenuRelatedProcessCommand = new MenuRelatedProcessCommand<IConnectionModel>(this);
            OpenPropertiesCommand     = new OpenPropertiesCommand<IConnectionModel>(this);
            SearchOnlineCommand       = new SearchOnlineCommand(this);
        }

        public override void UpdateFormattedTotals()
        {
            // "#,##0" groups thousands and always shows at least one digit, for example 1234 gives
            // "1,234" and 0 gives "0". The separator follows the current culture.
            StatusBarEstablishedText = _totalEstablished.ToString("#,##0");
            StatusBarListeningText   = _totalListen.ToString("#,##0");
            StatusBarCloseWaitText   = _totalCloseWait.ToString("#,##0");
        }

        /// <summary>
        /// Items are matched on Local and Foreign address; existing matches take the new state in
        /// place, so selection and sort survive a refresh. Anything not re-marked active is dropped by
        /// DeleteInactiveItems.
        /// </summary>
        public override void ProcessData()
        {
            var connections = ConnectionController.GetNetworkConnections();
            // An empty result skips the reset, so totals and items from the last pass stay as they
            // were.
            if (!connections.Any())
            {
                base.ProcessData();
                return;
            }

            // The counters are cleared only on this non-empty path, so each refresh counts from
            // zero.
            ResetStatusMarkers();
            _totalEstablished = 0;
            _totalListen      = 0;
            _totalCloseWait   = 0;

            foreach (var connectionRef in connections)
            {
                try
                {
                    // Rows are matched with ordinal string equality on both addresses. The same
                    // local address paired with a different foreign address becomes a separate
                    // row.
                    var item = PrimaryViewItems.FirstOrDefault(p => p.Local == connectionRef.Local && p.Foreign == connectionRef.Foreign);
                    if (item == null)
                    {
                        // The process name is looked up only once, when the connection first
                        // appears; PID 0 shows "(none)".
                        item              = connectionRef;
                        item.ProcName     = item.ProcessId != 0 ? GetProcessNameById(item.ProcessId) : "(none)";
                        PrimaryViewItems.Add(item);
                    }
                    else item.State = connectionRef.State;
                    // The tooltip is recomputed on every pass for both new and existing rows.
                    item.StateTooltip = ConnectionController.GetTcpStateDescription(item.State);
                    // Other states add to no total; for example, a TimeWait row leaves all three
                    // counters unchanged.
                    switch (item.State)
                    {
                        case TcpState.Established : _totalEstablished++; break;
                        case TcpState.Listen      : _totalListen++;      break;
                        case TcpState.CloseWait   : _totalCloseWait++;   break;
                    }
                    // Because this is the last step in the try, a throw earlier in the body leaves
                    // the row unmarked. DeleteInactiveItems then treats it as inactive, even if it
                    // was just added.
                    item.IsActive = true;
                }
                catch {/* ignored */}
            }

            // Stale rows are removed before the base processing runs.
            DeleteInactiveItems();
            base.ProcessData();
        }

        /// <summary>
        /// Exports only the filtered rows, in column order matching the header. Fields are not
        /// quoted, so a delimiter inside a value shifts the columns.
        /// </summary>
        public override void BuildExportCSV(StringBuilder sb, char delim)
        {
            // Every field, the last included, is followed by the delimiter. With ',' the header
            // reads "Protocol,Local Address,Foreign Address,TCP State,PID,Process Name," followed
            // by "\n".
            sb.Append("Protocol" + delim);
            sb.Append("Local Address" + delim);
            sb.Append("Foreign Address" + delim);
            sb.Append("TCP State" + delim);
            sb.Append("PID" + delim);
            sb.Append("Process Name" + delim);
            sb.Append("\n");
            foreach (var item in FilteredViewItems)
            {
                sb.Append(item.Protocol + delim);
                sb.Append(item.Local + delim);
                sb.Append(item.Foreign + delim);
                // The enum name is exported, such as CloseWait, rather than the StateFormatted
                // text used for search.
                sb.Append(item.State.ToString() + delim);
                sb.Append(item.ProcessId.ToString() + delim);
                sb.Append(item.ProcName + delim);
                sb.Append("\n");
            }
            // The base class runs after all rows are appended.
            base.BuildExportCSV(sb, delim);
        }

        public override void SetToolBarAreas()
        {
            // Replaces any previous collection with a single Search area.
            ToolBarAreas = new ObservableCollectionEx<IToolBarArea>
            {
                new ToolBarArea("Search", ToolBarAreaType.Search, this, false, true)
            };

            base.SetToolBarAreas();
        }

        public override IObservableCollectionEx<ISearchItem> BuildSearchItems()
        {
            // Each entry pairs a property selector with its column label; PID alone uses an int
            // selector.
            return new ObservableCollectionEx<ISearchItem>
            {
                new SearchItem<IConnectionModel, string>(x => x.Protocol,           "Protocol"),
                new SearchItem<IConnectionModel, string>(x => x.Local,              "Local Address"),
                new SearchItem<IConnectionModel, string>(x => x.Foreign,            "Foreign Address"),
                new SearchItem<IConnectionModel, string>(x => x.StateFormatted,     "TCP State"),
                new SearchItem<IConnectionModel, string>(x => x.ProcName,           "Process Name"),
                new SearchItem<IConnectionModel, int>   (x => x.ProcessId,          "PID"),
            };
        }

        public override void GoToRelatedProcess()
        {
            // Acts on CurrentViewItem, which ContextMenuOpening sets from the right-clicked row.
            Dispatcher.GoToProcess(CurrentViewItem.ProcessId);
        }

        public override string GetProcessNameById(int id)
        {
            // Called by ProcessData once for each new row that has a nonzero PID.
            return Dispatcher.GetProcessNameById(id);
        }

        public void SearchOnline()
        {
            // Nothing happens with no selection or a foreign address of zero. Splitting on ':'
            // keeps the part before the first colon, which suits IPv4 host:port.
            if (CurrentViewItem == null || CurrentViewItem.ForeignRaw == 0) return;
            var address = CurrentViewItem.Foreign.Split(':').FirstOrDefault();
            // The built web address is passed to Process.Start to open it.
            System.Diagnostics.Process.Start($@"http://whatismyipaddress.com/ip/{address}");
        }

        public override void ContextMenuOpening(IConnectionModel instance)
        {
            if (instance == null) return;
            // Selection moves to the right-clicked row so the menu commands act on it.
            CurrentViewItem              = instance;
            // The related-process entry is disabled for connections with no TCP state.
            MenuRelatedProcessIsEnabled   = CurrentViewItem.State != TcpState.Unknown;
        }

        public override void DataGridRowDoubleClick(IConnectionModel instance)
        {
            if (instance == null) return;
            CurrentViewItem = instance;
            // Double-click opens details only for connections with a known TCP state.
            if (CurrentViewItem.State != TcpState.Unknown) OpenPropertiesDialogue();
        }
    }
}
