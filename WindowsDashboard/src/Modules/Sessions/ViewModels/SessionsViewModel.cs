/*
 * Lists the terminal-services sessions of the machine held in the shared PreferredMachineIp and
 * keeps one row per session in PrimaryViewItems. ProcessData queries the sessions, reuses or
 * creates a row for each one, refreshes its state, times and traffic counters and marks it active.
 * ResetStatusMarkers runs before that loop and DeleteInactiveItems after it, and the base
 * ProcessData runs last. UpdateUI picks a starting selection on first load and later only re-sorts
 * while the control has focus. Export, Disconnect, Logoff and the two events pass rows and user
 * actions on to the CSV builder, SessionController and listeners.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using WindowsDashboard.Helpers;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Sessions.Commands;
using WindowsDashboard.Modules.Sessions.Controllers;
using WindowsDashboard.Modules.Sessions.Models;
using WindowsDashboard.Shell.ViewModels;
using Prisarex.NativeMethods.Extensions.TerminalServices;

namespace WindowsDashboard.Modules.Sessions.ViewModels
{
    public class SessionsViewModel : ModuleViewModelBase<ISessionModel>, ISessionsViewModel
    {
        #region Members 

        /// <summary>
        /// Taken from App.GlobalMembers; supplies PreferredMachineIp for every query and action,
        /// and IsLocalMachine for Disconnect.
        /// </summary>
        private readonly GlobalMembers _globals;

        #endregion

        #region Commands 

        /// <summary>
        /// Built with this view model as its argument.
        /// </summary>
        public ContextMenuCommand ContextMenuCommand { get; set; }

        #endregion

        #region Constructor(s) 

        public SessionsViewModel(ILoggingService loggingService, IShellViewModel dispatcher)
            : base(loggingService, dispatcher)
        {
            _globals = App.GlobalMembers;
            ContextMenuCommand = new ContextMenuCommand(this);
        }

        #endregion

        #region Public Methods 

        public override async void UpdateUI()
        {
            // A null list means nothing has been set yet, so there is nothing to select or sort.
            if (PrimaryViewItems == null) { return; }

            if (IsFirstLoad)
            {
                // Selects the first row whose state is not "Disconnected". The result is null when
                // the list is empty or every row is disconnected. No sort happens on this pass.
                CurrentViewItem = PrimaryViewItems
                                  .FirstOrDefault(x => x.ConnectionState != "Disconnected");
            }
            else
            {
                // After first load, sorting is skipped while the control is out of focus.
                if (!IsControlInFocus) { return; }
                
                await UpdateSort();
            }
        }

        public override void ProcessData()
        {
            try
            {
                // Out of focus, the query is skipped except on first load, so the list is still
                // filled once.
                if (!IsControlInFocus && !IsFirstLoad)
                {
                    return;
                }

                var sessions = TerminalServicesHelper.GetSessions(_globals.PreferredMachineIp);
                // An empty result returns before ResetStatusMarkers, so existing rows and their
                // markers stay as they were.
                if (!sessions.Any()) { return; }

                // Markers are reset first so that after the loop the rows of sessions not returned
                // this time can be told apart; each returned session sets IsActive below.
                ResetStatusMarkers();

                foreach (var session in sessions)
                {
                    var sessionId = session.SessionId;
                    // A MinValue connect time means none was reported and becomes "(none)".
                    // Because this string is part of the match key, two sessions with the same id
                    // and no connect time share one row.
                    var connectTime = session.ConnectTime != DateTime.MinValue 
                                          ? session.ConnectTime.ToLocalTime()
                                                   .ToString("MM/dd/yyyy hh:mm:ss tt zzz") 
                                          : "(none)";
                    // Rows are matched on SessionId and connect time, so a session that is still
                    // present keeps its existing object from one refresh to the next, and a new
                    // logon under a reused id gets a row of its own.
                    var viewItem = PrimaryViewItems.FirstOrDefault(s => s.SessionId == sessionId && s.ConnectTime == connectTime);

                    if (viewItem == null)
                    {
                        // These fields are filled only when the row is first created; a new
                        // connection to the session changes its connect time and so gets a new row.
                        viewItem = new SessionModel
                        {
                            SessionId     = sessionId
                          , ClientName    = session.ClientName
                          , ClientIP      = _globals.PreferredMachineIp
                          , WindowStationName 
                                          = !string.IsNullOrEmpty(session.WindowStationName) 
                                          ? session.WindowStationName : "(none)"
                          , DomainName    = !string.IsNullOrEmpty(session.DomainName) 
                                          ? session.DomainName 
                                          : "(none)"
                          , UserAccount   = !string.IsNullOrEmpty(session.UserAccount) 
                                          ? session.UserAccount 
                                          : "(none)"
                          , UserName      = !string.IsNullOrEmpty(session.UserName) 
                                          ? session.UserName : "(none)"
                          , ConnectTime   = connectTime
                          , IsLocal       = session.IsLocal
                        };
                        PrimaryViewItems.Add(viewItem);
                    }

                    // State and tooltip are refreshed on every pass, whether the row is new or
                    // reused.
                    viewItem.ConnectionState = session.ConnectionState;
                    viewItem.ConnectionStateTooltip = SessionController.GetTooltip(session.ConnectionState);

                    // The age is UtcNow minus ConnectTime. A connection made one hour, two minutes
                    // and five seconds ago gives 3725 seconds to ConvertHmsFromSeconds.
                    viewItem.TimeAlive =
                        session.ConnectTime == DateTime.MinValue ? "(none)" : 
                        DateTimeHelper.ConvertHmsFromSeconds((DateTime.UtcNow - session.ConnectTime).TotalSeconds);
                    
                    // A zero idle time is shown as "(none)" rather than converted.
                    viewItem.IdleTime =
                        session.IdleTime == TimeSpan.Zero ? "(none)" :
                        DateTimeHelper.ConvertHmsFromSeconds(session.IdleTime.TotalSeconds);
                    
                    // A MinValue last input time is shown as "(none)".
                    viewItem.LastInputTime =
                        session.LastInputTime == DateTime.MinValue ? "(none)" :
                        session.LastInputTime.ToString("MM/dd/yyyy hh:mm:ss tt zzz");
                    
                    viewItem.InputBytes                    = session.IncomingBytes;
                    viewItem.OutputBytes                   = session.OutgoingBytes;
                    // Each total is the sum of its two directions. For example, 1200 bytes in plus
                    // 800 bytes out gives 2000.
                    viewItem.TotalBytes                    = session.IncomingBytes + session.OutgoingBytes;
                    
                    viewItem.InputCompressedBytes          = session.IncomingCompressedBytes;
                    viewItem.OutputCompressedBytes         = session.OutgoingCompressedBytes;
                    viewItem.TotalCompressedBytes          = session.IncomingCompressedBytes + session.OutgoingCompressedBytes;
                    
                    viewItem.InputFrames                   = session.IncomingFrames;
                    viewItem.OutputFrames                  = session.OutgoingFrames;
                    viewItem.TotalFrames                   = session.IncomingFrames + session.OutgoingFrames;
                    
                    // Marks the row as seen in this query, so DeleteInactiveItems keeps it.
                    viewItem.IsActive                      = true;
                }

                DeleteInactiveItems();
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. Rows updated before the failure keep
                // their new values, and DeleteInactiveItems is skipped for this pass.
                LoggingService.WriteException("Error Getting Sessions", ex);
            }
            finally
            {
                // This runs once on every path through the try block, including a failed query.
                base.ProcessData();
            }
        }

        /// <summary>
        /// Writes one block per filtered row, with each line being a label, the delimiter and a
        /// value. A blank line separates the blocks, and the base builder appends its own part
        /// afterwards.
        /// </summary>
        public override void BuildExportCSV(System.Text.StringBuilder sb, char delim)
        {
            foreach (var item in FilteredViewItems)
            {
                sb.AppendLine("ID" + delim + item.SessionId);
                sb.AppendLine("State" + delim + item.ConnectionState);
                sb.AppendLine("Session Name" + delim + item.WindowStationName);
                sb.AppendLine("User" + delim + item.UserAccount);
                sb.AppendLine("Workstation" + delim + item.ClientName);
                sb.AppendLine("Time Alive" + delim + item.TimeAlive);
                sb.AppendLine("Connected Since" + delim + item.ConnectTime);

                sb.AppendLine("Session ID" + delim + item.SessionId);
                sb.AppendLine("Client Name" + delim + item.ClientName);
                sb.AppendLine("Client IP" + delim + item.ClientIP);

                sb.AppendLine("Connected Since" + delim + item.ConnectTime);
                sb.AppendLine("Last Input" + delim + item.LastInputTime);
                sb.AppendLine("Idle Time" + delim + item.IdleTime);

                sb.AppendLine("Total Bytes" + delim + item.TotalBytes);
                sb.AppendLine("Input Bytes" + delim + item.InputBytes);
                sb.AppendLine("Output Bytes" + delim + item.OutputBytes);

                sb.AppendLine("Total Compressed Bytes" + delim + item.TotalCompressedBytes);
                sb.AppendLine("Input Compressed Bytes" + delim + item.InputCompressedBytes);
                sb.AppendLine("Output Compressed Bytes" + delim + item.OutputCompressedBytes);

                sb.AppendLine("Total Frames" + delim + item.TotalFrames);
                sb.AppendLine("Input Frames" + delim + item.InputFrames);
                sb.AppendLine("Output Frames" + delim + item.OutputFrames);
                
                sb.AppendLine("");
            }

            base.BuildExportCSV(sb, delim);
        }

        /// <summary>
        /// Raises SendMessage with this view model as sender and null event args.
        /// </summary>
        public void TransmitMessage() { OnSendMessage(this, null); }

        /// <summary>
        /// Disconnect and Logoff act on the machine in PreferredMachineIp, the same machine whose
        /// sessions are listed. Disconnecting this machine's own session on a remote machine ends
        /// the remote connection.
        /// </summary>
        public void Disconnect(int sessionId)
        {
            // The disconnect is sent before any check, so it happens whether or not the remote
            // connection is ended.
            SessionController.Disconnect(_globals.PreferredMachineIp, sessionId);
            var item = CurrentViewItem;
            // The remote connection is ended only when the machine is remote, the selected row has
            // this session id, and the row's client name equals this machine's name, ignoring
            // case.
            if (!_globals.IsLocalMachine && item?.SessionId == sessionId
                && string.Equals(item.ClientName, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                OnEndRemoteConnection(this, EventArgs.Empty);
        }

        /// <summary>
        /// Unlike Disconnect, this raises no event, even when the session is this machine's own.
        /// </summary>
        public void Logoff(int sessionId) { SessionController.Logoff(_globals.PreferredMachineIp, sessionId); }

        #endregion

        #region Events 

        /// <summary>
        /// Raised by TransmitMessage through OnSendMessage; nothing is raised when no handler is
        /// attached.
        /// </summary>
        public event EventHandler SendMessage;
        public void OnSendMessage(object sender, EventArgs e)
        {
            SendMessage?.Invoke(sender, e);
        }

        /// <summary>
        /// Raised from Disconnect when this machine's own session on a remote machine is
        /// disconnected.
        /// </summary>
        public event EventHandler EndRemoteConnection;
        public void OnEndRemoteConnection(object sender, EventArgs e)
        {
            EndRemoteConnection?.Invoke(sender, e);
        }

        #endregion
    }
}
