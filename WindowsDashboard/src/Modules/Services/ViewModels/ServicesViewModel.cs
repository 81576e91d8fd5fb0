/*
 * Drives the services grid. ProcessData fetches the service list, matches each entry to an
 * existing row by ServiceName or adds a new row, and passes both to UpdateServiceView, which turns
 * the raw start-mode and state strings into the row's display values. Rows marked active during
 * the pass are kept by DeleteInactiveItems. UpdateFormattedTotals recounts the status-bar totals
 * from the rows. ChangeServiceState, reached from MenuStateCommand, clears IsUpdatable, sends the
 * control request for the row captured at the start, waits, then re-reads that one service.
 */
using FirstFloor.ModernUI.Presentation;
using System;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using WindowsDashboard.Controls.Search.Models;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Services.Commands;
using WindowsDashboard.Modules.Services.Models;
using WindowsDashboard.Shell.ViewModels;
using Prisarex.Extensions;
using Prisarex.Extensions.Models;
using static Prisarex.Models.Enums;
using Prisarex.Models.Services;
using Prisarex.NativeMethods.Extensions.Processes;
using Prisarex.NativeMethods.Extensions.Services;
using Prisarex.NativeMethods.Services;
using Prisarex.UI.Helpers;
using Prisarex.WMI;
using Prisarex.WMI.Services;

namespace WindowsDashboard.Modules.Services.ViewModels
{
    public class ServicesViewModel : 
    ModuleViewModelBase<IServiceModel>, 
    IServicesViewModel
    {
        /// <summary>
        /// App-wide members, read here only for the IsAdmin flag.
        /// </summary>
        readonly GlobalMembers _globals;
        /// <summary>
        /// These three counters are counted from the rows in UpdateFormattedTotals, so a single-row
        /// refresh cannot count a service twice.
        /// </summary>
        long _totalRunningServices;
        long _totalStoppedServices;
        long _totalDisabledServices;

        string _statusBarRunningServicesText;
        public MenuStateCommand MenuStateCommand { get; }
        public MenuRelatedProcessCommand<IServiceModel> MenuRelatedProcessCommand { get; }

        public string StatusBarRunningServicesText
        {
            get { return _statusBarRunningServicesText; }
            set { NotifyOfChange(value, ref _statusBarRunningServicesText); }
        }

        string _statusBarStoppedServicesText;
        public string StatusBarStoppedServicesText
        {
            get { return _statusBarStoppedServicesText; }
            set { NotifyOfChange(value, ref _statusBarStoppedServicesText); }
        }

        string _statusBarDisabledServicesText;
        public string StatusBarDisabledServicesText
        {
            get { return _statusBarDisabledServicesText; }
            set { NotifyOfChange(value, ref _statusBarDisabledServicesText); }
        }


        public ServicesViewModel(ILoggingService loggingService, IShellViewModel dispatcher) 
            : base(loggingService, dispatcher)
        {

            // The totals show "0" until the first UpdateFormattedTotals. The fields are set
            // directly here, so no change notification is raised in the constructor.
            _statusBarDisabledServicesText = "0";
            _statusBarRunningServicesText = "0";
            _statusBarStoppedServicesText = "0";

            _globals = App.GlobalMembers;
            // Both menu commands keep a reference to this view model, for the selected row and for
            // the actions.
            MenuStateCommand = new MenuStateCommand(this);
            MenuRelatedProcessCommand = new MenuRelatedProcessCommand<IServiceModel>(this);
        }

        public override Task InitializeBuildComponents()
        {
            // There are no components to build, so an already completed task is returned for
            // callers to await.
            return Task.FromResult(false);
        }

        public override void UpdateFormattedTotals()
        {
            // Paused services count toward the running total; a disabled service only as disabled.
            _totalRunningServices = PrimaryViewItems.Count(x => x.State == "Running" || x.State == "Paused");
            _totalStoppedServices = PrimaryViewItems.Count(x => x.State == "Stopped");
            // Disabled is counted by StartMode rather than State. It stays separate from the other
            // two totals because UpdateServiceView forces a disabled service's State to
            // "Disabled". For example, rows in the states Running, Paused and Stopped plus one
            // disabled service give totals of 2, 1 and 1. Pending states are counted in none of
            // them.
            _totalDisabledServices = PrimaryViewItems.Count(x => x.StartMode == "Disabled");

            // The "#,##0" format groups thousands, so 1234 becomes "1,234" with the current
            // culture's separator.
            StatusBarRunningServicesText = _totalRunningServices.ToString("#,##0");
            StatusBarStoppedServicesText = _totalStoppedServices.ToString("#,##0");
            StatusBarDisabledServicesText = _totalDisabledServices.ToString("#,##0");
        }

        public override void ProcessData()
        {
            // Apart from the first load, the fetch below runs only while the control has focus;
            // otherwise only the base step runs.
            if (IsFirstLoad == false && IsControlInFocus == false)
            {
                base.ProcessData();
                return;
            }

           
            // Starts as an empty array so that a failed fetch leaves no null behind and takes the
            // early exit below.
            IServiceInfo[] services = new IServiceInfo[0];

            try
            {
                services = ServiceHelper.GetServices(_globals.IsAdmin);
            }
            catch (Exception ex)
            {
                LoggingService.WriteException("Error Getting Service References", ex);
            }

            // An empty result, whether from an error or from the helper, returns before
            // ResetStatusMarkers and DeleteInactiveItems, so the existing rows are left as they
            // are.
            if (services.Any() == false)
            {
                base.ProcessData();
                return;
            }

            // Runs before the loop sets IsActive on each listed service, and DeleteInactiveItems
            // runs after the loop.
            ResetStatusMarkers();

            foreach (IServiceInfo serviceRef in services)
            {
                try
                {
                    // Matching is a linear search by ServiceName, so a duplicate name in the
                    // fetched list reuses the first matching row.
                    IServiceModel currentServiceView = PrimaryViewItems
                        .FirstOrDefault(p => p.ServiceName == serviceRef.Name);

                    if (currentServiceView == null)
                    {
                        // These fixed fields are set only when the row is created; later passes
                        // refresh only what UpdateServiceView writes. A null or empty description
                        // is shown as "(none)".
                        currentServiceView = new ServiceModel
                        {
                            ServiceName = serviceRef.Name,
                            ServiceType = serviceRef.ServiceType,
                            DisplayName = serviceRef.DisplayName,
                            PathName = serviceRef.PathName,
                            Description = !string.IsNullOrEmpty(serviceRef.Description) ? serviceRef.Description : "(none)"
                        };

                        PrimaryViewItems.Add(currentServiceView);
                    }

                    // Set before the update so a service whose update throws keeps its row.
                    currentServiceView.IsActive = true;

                    UpdateServiceView(currentServiceView, serviceRef);
                }
                catch (Exception ex)
                {
                    // A failure on one service is logged, and the loop continues with the next
                    // service.
                    LoggingService.WriteException("Error Updating Service View", ex);
                }
            } // end load loop



            DeleteInactiveItems();

            base.ProcessData();
        }

        public override void BuildExportCSV(StringBuilder sb, char delim)
        {
            sb.Append("State" + delim);
            sb.Append("Display Name" + delim);
            sb.Append("Name" + delim);
            sb.Append("Start Mode" + delim);
            sb.Append("Account" + delim);
            sb.Append("Process Name" + delim);
            sb.Append("Description" + delim);
            sb.Append("PID" + delim);

            // Each line ends with a bare "\n", and every field, including the last, is followed by
            // the delimiter.
            sb.Append("\n");

            foreach (var item in FilteredViewItems)
            {
                sb.Append(item.StateTooltip + delim);
                sb.Append(ExportField(item.DisplayName, delim) + delim);
                sb.Append(item.ServiceName + delim);
                sb.Append(item.StartMode + delim);
                sb.Append(item.Account + delim);
                sb.Append(item.ProcName + delim);
                // Only DisplayName and Description go through ExportField. Description first has
                // carriage returns removed and newlines turned into spaces, so each record stays
                // on one line.
                sb.Append(ExportField(item.Description.Replace("\r", "").Replace("\n", " "), delim) + delim.ToString());
                sb.Append(item.ProcessId.ToString() + delim);
                sb.Append("\n");
            }

            base.BuildExportCSV(sb, delim);
        }

        public override void SetToolBarAreas()
        {
            // The toolbar holds a single search area.
            ToolBarAreas = new ObservableCollectionEx<IToolBarArea>
            {
                new ToolBarArea("Search", ToolBarAreaType.Search, this, false, true)
            };

            base.SetToolBarAreas();
        }

        public override IObservableCollectionEx<ISearchItem> BuildSearchItems()
        {
            var searchCollection = new ObservableCollectionEx<ISearchItem>();

            // Each entry pairs a row property selector with the label shown in search; PID is the
            // only int field.
            searchCollection.Add(new SearchItem<IServiceModel, string>(x => x.DisplayName, "Display Name"));
            searchCollection.Add(new SearchItem<IServiceModel, string>(x => x.ServiceName, "Name"));
            searchCollection.Add(new SearchItem<IServiceModel, string>(x => x.StartMode, "Start Mode"));
            searchCollection.Add(new SearchItem<IServiceModel, string>(x => x.Account, "Account"));
            searchCollection.Add(new SearchItem<IServiceModel, string>(x => x.ProcName, "Process Name"));
            searchCollection.Add(new SearchItem<IServiceModel, string>(x => x.Description, "Description"));
            searchCollection.Add(new SearchItem<IServiceModel, int>(x => x.ProcessId, "PID"));

            return searchCollection;
        }

        public override void GoToRelatedProcess() 
        {
            // Navigates through the shell to the process of the selected row, using its PID.
            Dispatcher.GoToProcess(CurrentViewItem.ProcessId);
        }

        public override string GetProcessNameById(int id)
        {
            return Dispatcher.GetProcessNameById(id);
        }

        public void RefreshServiceView(IServiceModel currentServiceView)
        {
            try
            {
                // Queries by the row's DisplayName across all service groupings and applies only
                // the first result. Nothing changes when the query finds nothing, and errors are
                // logged.
                var selector = new ServiceInfoProvider(CurrentManagementScope, currentServiceView.DisplayName, ServiceGrouping.All);
                selector.Refresh();

                IServiceInfo[] services = selector.Results;

                if (!services.Any())
                    return;
                
                UpdateServiceView(currentServiceView, services.First());
            }
            catch (Exception ex)
            {
                LoggingService.WriteException("Error Refreshing Service View", ex);
            }
        }

        /// <summary>
        /// Copies a fresh service snapshot into a row; the totals are counted from the rows.
        /// </summary>
        private void UpdateServiceView(IServiceModel currentServiceView, IServiceInfo newService)
        {
            string serviceStartMode;

            switch (newService.StartMode)
            {
                // Raw start-mode strings are mapped to display text. For example,
                // "ServiceAutoStart" with delayed start becomes "Automatic (Delayed Start)".
                // Unknown values pass through unchanged.
                case "ServiceAutoStart":
                    serviceStartMode = "Automatic" + (newService.IsDelayedAutoStart ? " (Delayed Start)" : "");
                    break;
                case "ServiceDemandStart":
                    serviceStartMode = "Manual";
                    break;
                case "ServiceDisabled":
                    serviceStartMode = "Disabled";
                    break;
                default:
                    serviceStartMode = newService.StartMode;
                    break;
            }

            currentServiceView.StartMode = serviceStartMode;
            currentServiceView.Account = newService.StartName;

            var state = newService.State;
            var currentState = Enums.ServiceStates.Disabled;
            var currentStateText = "Disabled";

            // A disabled service keeps the Disabled state and text whatever its reported state.
            if (serviceStartMode != "Disabled")
            {
                // Each state is accepted in both a spaced spelling and a "Service"-prefixed
                // spelling. An unmatched string leaves the state as Disabled, and the text then
                // comes from that member's description.
                switch (state)
                {
                    case "Stopped":
                    case "ServiceStopped":
                        currentState = Enums.ServiceStates.Stopped;
                        break;

                    case "Start Pending":
                    case "ServiceStartPending":
                        currentState = Enums.ServiceStates.StartPending;
                        break;

                    case "Stop Pending":
                    case "ServiceStopPending":
                        currentState = Enums.ServiceStates.StopPending;
                        break;

                    case "Running":
                    case "ServiceRunning":
                        currentState = Enums.ServiceStates.Running;
                        break;

                    case "Continue Pending":
                    case "ServiceContinuePending":
                        currentState = Enums.ServiceStates.ContinuePending;
                        break;

                    case "Pause Pending":
                    case "ServicePausePending":
                        currentState = Enums.ServiceStates.PausePending;
                        break;

                    case "Paused":
                    case "ServicePaused":
                        currentState = Enums.ServiceStates.Paused;
                        break;

                }

                currentStateText = currentState.ToDescription();
            }


            currentServiceView.ProcessId = newService.ProcessId;
            // The process name is looked up through the shell only when the PID is nonzero.
            currentServiceView.ProcName = newService.ProcessId != 0 ? GetProcessNameById(newService.ProcessId) : "(none)";
            currentServiceView.StateOrdinal = Convert.ToInt32(currentState);
            // State holds the enum name, such as "Running", which MenuStateCommand and
            // UpdateFormattedTotals compare against.
            currentServiceView.State = currentState.ToString();
            currentServiceView.StateTooltip = currentStateText;
            currentServiceView.AcceptStop = newService.AcceptStop;
            currentServiceView.AcceptPause = newService.AcceptPause;
        }

        /// <summary>
        /// async void: callers cannot await this method, so every exception is caught inside it.
        /// </summary>
        public async void ChangeServiceState(Enums.ServiceActions action)
        {
            // IsUpdatable stays false for the whole action, including both one-second waits.
            IsUpdatable = false;

            try
            {
                var isAdmin = _globals.IsAdmin;
                // The row and its name are taken before any await so later steps act on this
                // service even if the selection changes.
                var serviceView = CurrentViewItem;
                var serviceName = serviceView.ServiceName;

                switch (action)
                {
                    case Enums.ServiceActions.Start:

                        ServiceHelper.StartService(serviceName);

                        break;

                    case Enums.ServiceActions.Stop:

                        ServiceHelper.SetServiceState(serviceName, ServiceCommands.ServiceControlStop);

                        break;

                    case Enums.ServiceActions.Pause:

                        ServiceHelper.SetServiceState(serviceName, ServiceCommands.ServiceControlPause);

                        break;

                    case Enums.ServiceActions.Resume:

                        ServiceHelper.SetServiceState(serviceName, ServiceCommands.ServiceControlContinue);

                        break;

                    case Enums.ServiceActions.Restart:

                        // For a restart, the row's State is set to Stopped first. Then the stop
                        // request and a one-second blocking wait run on a thread-pool thread.
                        await Task.Run(() =>
                        {
                            serviceView.State = Enums.ServiceStates.Stopped.ToString();

                            ServiceHelper.SetServiceState(serviceName, ServiceCommands.ServiceControlStop);

                            Task.Delay(1000).Wait();

                        });

                        // The start request is sent after that wait, back on the context that
                        // called ChangeServiceState.
                        ServiceHelper.StartService(serviceName);
                        break;

                }



                // One more second passes before the service is re-read, so the row shows whatever
                // state it has reached by then.
                await Task.Delay(1000);

                // Reuses the admin flag read at the start for the single-service lookup.
                RefreshService(serviceView, isAdmin);
            }
            catch (Exception ex)
            {
                LoggingService.WriteException("Error Changing Service State", ex);
            }
            finally
            {
                // Updates resume whether or not the action succeeded.
                IsUpdatable = true;
            }
        }

        /// <summary>
        /// Updates the row the action was started on, which stays that service's row even if the
        /// selection changed during the waits.
        /// </summary>
        private void RefreshService(IServiceModel serviceView, bool isAdmin = false)
        {
            var currentService = ServiceHelper.GetServiceByName(serviceView.ServiceName, isAdmin);
            UpdateServiceView(serviceView, currentService);
        }

        public override void DataGridRowDoubleClick(IServiceModel instance)
        {
            // Returns early when the current selection is null or has no process (PID 0). This
            // check runs before the clicked row becomes current.
            if (CurrentViewItem == null || CurrentViewItem.ProcessId == 0)
                return;

            CurrentViewItem = instance;
            // The properties dialog opens for the clicked row, which is now the current item.
            OpenPropertiesDialogue();
        }
    }
}
