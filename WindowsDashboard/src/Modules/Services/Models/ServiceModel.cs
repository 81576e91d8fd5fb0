/*
 * Holds one row of the services grid: service names, start mode, account, path, type, owning
 * process, state text and ordinal, and the stop and pause capability flags. Every property except
 * AcceptPause and AcceptStop passes its new value and backing field to NotifyOfChange along with a
 * selector expression for the property. The rows are created and filled by ServicesViewModel.
 */
using System.Linq.Expressions;
using Prisarex.UI.Helpers;
using WindowsDashboard.Modules.Base.Models;
using Prisarex.Extensions.MVVM.Models;
using Prisarex.NativeMethods.Extensions.Processes;
using FirstFloor.ModernUI.Presentation;

namespace WindowsDashboard.Modules.Services.Models
{
    public class ServiceModel : ModelBase, IServiceModel
    {
        string _serviceName;
        public string ServiceName
        {
            get { return _serviceName; }
            set { NotifyOfChange(() => ServiceName, value, ref _serviceName); }
        }

        string _procName;
        public string ProcName
        {
            get { return _procName; }
            set { NotifyOfChange(() => ProcName, value, ref _procName); }
        }

        /// <summary>
        /// Holds display text built by ServicesViewModel, such as "Manual" or "Automatic (Delayed
        /// Start)". The value "Disabled" turns off every menu action.
        /// </summary>
        string _startMode;
        public string StartMode
        {
            get { return _startMode; }
            set { NotifyOfChange(() => StartMode, value, ref _startMode); }
        }

        string _account;
        public string Account
        {
            get { return _account; }
            set { NotifyOfChange(() => Account, value, ref _account); }
        }

        string _serviceType;
        public string ServiceType
        {
            get { return _serviceType; }
            set { NotifyOfChange(() => ServiceType, value, ref _serviceType); }
        }

        string _pathName;
        public string PathName
        {
            get { return _pathName; }
            set { NotifyOfChange(() => PathName, value, ref _pathName); }
        }

        

        /// <summary>
        /// Holds a ServiceStates name such as "Running" or "Paused". MenuStateCommand and the
        /// status-bar totals compare rows against these exact strings.
        /// </summary>
        string _state;
        public string State
        {
            get { return _state; }
            set { NotifyOfChange(() => State, value, ref _state); }
        }

        /// <summary>
        /// The integer value of the same ServiceStates member, set together with State.
        /// </summary>
        int _stateOrdinal;
        public int StateOrdinal
        {
            get { return _stateOrdinal; }
            set { NotifyOfChange(() => StateOrdinal, value, ref _stateOrdinal); }
        }

        /// <summary>
        /// The description text of the state enum, or "Disabled" when the start mode is disabled.
        /// </summary>
        string _stateTooltip;
        public string StateTooltip
        {
            get { return _stateTooltip; }
            set { NotifyOfChange(() => StateTooltip, value, ref _stateTooltip); }
        }

        string _displayName;
        public string DisplayName
        {
            get { return _displayName; }
            set { NotifyOfChange(() => DisplayName, value, ref _displayName); }
        }

        string _description;
        public string Description
        {
            get { return _description; }
            set { NotifyOfChange(() => Description, value, ref _description); }
        }

        /// <summary>
        /// Plain auto-properties: unlike the other members, setting these makes no NotifyOfChange
        /// call.
        /// </summary>
        public bool AcceptPause { get; set; }

        public bool AcceptStop { get; set; }

        /// <summary>
        /// Zero when the service has no process. In that case ProcName is "(none)" and a row
        /// double-click does nothing.
        /// </summary>
        int _processId;
        public int ProcessId
        {
            get { return _processId; }
            set { NotifyOfChange(() => ProcessId, value, ref _processId); }
        }
    }
}
