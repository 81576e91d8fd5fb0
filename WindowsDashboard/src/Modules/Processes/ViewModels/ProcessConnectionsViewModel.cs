/*
 * Lists the network connections of the process picked in the shared global state, and counts how
 * many are in the Established, Listen and CloseWait states for the status bar.
 * InitializeBuildComponents saves the process id. Each ProcessData pass fetches that process's
 * connections and matches them to existing rows by local and foreign endpoint. It updates or adds
 * rows, sets their state tooltips, tallies states and removes rows that were not seen.
 * UpdateFormattedTotals turns the tallies into display text. Context-menu and double-click
 * handlers set the current row, and a double-click opens its properties dialogue.
 */
#region Directives

using System.Net.NetworkInformation;
using System.Linq;
using System.Threading.Tasks;
using Prisarex.Extensions.MVVM;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Connections.Controllers;
using WindowsDashboard.Modules.Connections.Models;
using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Shell.ViewModels;

#endregion

namespace WindowsDashboard.Modules.Processes.ViewModels
{
	public class ProcessConnectionsViewModel : ModuleViewModelBase<IConnectionModel>, IProcessConnectionsViewModel
	{
		private readonly GlobalMembers _globals;
		/// <summary>
		/// Stays at its default of 0 if no process was selected when the build ran, and ProcessData
		/// then asks for the connections of pid 0.
		/// </summary>
		private int _pid;
		/// <summary>
		/// These three tallies are reset at the start of every ProcessData pass. Connections in any
		/// other TCP state are not counted in any of them.
		/// </summary>
		private long _totalEstablished;
		private long _totalListen;
		private long _totalCloseWait;

		private string _statusBarEstablishedText;
		private string _statusBarListeningText;
		private string _statusBarCloseWaitText;

		public OpenPropertiesCommand<IConnectionModel> OpenPropertiesCommand { get; }

		public string StatusBarEstablishedText
		{
			get => _statusBarEstablishedText;
			set => NotifyOfChange(value, ref _statusBarEstablishedText, nameof(StatusBarEstablishedText));
		}

		public string StatusBarListeningText
		{
			get => _statusBarListeningText;
			set => NotifyOfChange(value, ref _statusBarListeningText, nameof(StatusBarListeningText));
		}

		public string StatusBarCloseWaitText
		{
			get => _statusBarCloseWaitText;
			set => NotifyOfChange(value, ref _statusBarCloseWaitText, nameof(StatusBarCloseWaitText));
		}

		public ProcessConnectionsViewModel(ILoggingService loggingService, IShellViewModel dispatcher) : base(loggingService, dispatcher)
		{
			_globals = App.GlobalMembers;
			OpenPropertiesCommand = new OpenPropertiesCommand<IConnectionModel>(this);
			IsControlInFocus = true;
		}

		public override Task InitializeBuildComponents()
		{
			IProcessModel process = _globals.SelectedProcess;
			if (process == null)
				return Task.FromResult(false);

			// Both paths return a finished task holding false; the only difference is whether _pid
			// gets set.
			_pid = process.IDProcess;
			return Task.FromResult(false);
		}

		public override void UpdateFormattedTotals()
		{
			// The "#,##0" format always shows at least one digit and groups thousands. For
			// example, 0 becomes "0" and 1234 becomes "1,234" in a culture that uses commas as
			// group separators.
			StatusBarEstablishedText = _totalEstablished.ToString("#,##0");
			StatusBarListeningText = _totalListen.ToString("#,##0");
			StatusBarCloseWaitText = _totalCloseWait.ToString("#,##0");
		}

		public override void ProcessData()
		{
			try
			{
				IConnectionModel[] connections = ConnectionController.GetNetworkConnections(_pid);

				// Clears the active markers so rows that no longer appear are removed by
				// DeleteInactiveItems; with no connections left every row goes and the totals are 0.
				ResetStatusMarkers();

				_totalEstablished = 0L;
				_totalListen = 0L;
				_totalCloseWait = 0L;

				foreach (IConnectionModel connectionRef in connections)
				{
					// Each connection has its own try block, so one failure skips only that
					// connection. Because it is never marked active, DeleteInactiveItems removes
					// its row in the same pass, even if it was just added.
					try
					{
						// Process Data Here
						IConnectionModel connection = PrimaryViewItems.FirstOrDefault(p => p.Local == connectionRef.Local && p.Foreign == connectionRef.Foreign);
						// A new endpoint pair adds the fetched object itself as the row. An
						// existing row keeps its own object and takes only the new State, so other
						// fields on the fetched object are not copied across.
						if (connection == null)
						{
							connection = connectionRef;
							PrimaryViewItems.Add(connection);
						}
						else
							connection.State = connectionRef.State;

						// Get connection state description
						connection.StateTooltip = ConnectionController.GetTcpStateDescription(connection.State);

						// Total TCP states
						switch (connection.State)
						{
							case TcpState.Established:
								_totalEstablished++;
								break;
							case TcpState.Listen:
								_totalListen++;
								break;
							case TcpState.CloseWait:
								_totalCloseWait++;
								break;
						}

						// Set as active
						connection.IsActive = true;
					}
					catch
					{
					}
				}

				// Delete data not active
				DeleteInactiveItems();
			}
			finally
			{
				// Runs in finally so the base step still happens when fetching connections throws;
				// the exception then continues upward.
				base.ProcessData();
			}
		}

		// ContextMenus
		public override void ContextMenuOpening(IConnectionModel instance)
		{
			if (instance == null)
				return;

			// Recording the right-clicked row as current lets the menu commands act on that
			// connection.
			CurrentViewItem = instance;
		}

		// DataGrid
		public override void DataGridRowDoubleClick(IConnectionModel instance)
		{
			if (instance == null)
				return;

			CurrentViewItem = instance;

			// Can't view the properties of a connection in an unknown state
			if (CurrentViewItem.State == TcpState.Unknown)
				return;

			// Reached only for a non-null row whose state is known.
			OpenPropertiesDialogue();
		}
	}
}
