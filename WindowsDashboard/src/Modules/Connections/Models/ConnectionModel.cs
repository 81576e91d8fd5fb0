/*
 * Bindable model for one network connection; each property setter raises a change notification
 * through ModelBase.NotifyOfChange. Setting State also recomputes StateFormatted through
 * ConnectionController. Setting ProcessId also recomputes ProcessIdFormatted, so the display text
 * follows the raw value.
 */
#region Using Directives

using System.Net.NetworkInformation;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.Connections.Controllers;
using Prisarex.Extensions.MVVM.Models;

#endregion

namespace WindowsDashboard.Modules.Connections.Models {
	public class ConnectionModel : ModelBase, IConnectionModel, IHasProcessId {
		#region Fields

		private string _protocol;
		private string _local;
		private long _localRaw;
		private string _foreign;
		private long _foreignRaw;
		private TcpState _state;
		private string _stateFormatted;
		private string _stateTooltip;
		private string _procName;
		private int _processId;
		private string _processIdFormatted;

		#endregion

		#region Properties

		public string Protocol 
		{ 
			get { return this._protocol; } 
			set { this.NotifyOfChange(() => this.Protocol, value, ref this._protocol); } 
		}

		public string Local
		{
			get { return this._local; }
			set { this.NotifyOfChange(() => this.Local, value, ref this._local); }
		}

		/// <summary>
		/// Numeric companion to the Local display string. The two are set separately, and nothing
		/// here keeps them consistent.
		/// </summary>
		public long LocalRaw 
		{ 
			get { return this._localRaw; } 
			set { this.NotifyOfChange(() => this.LocalRaw, value, ref this._localRaw); } 
		}

		public string Foreign
		{
			get { return this._foreign; }
			set { this.NotifyOfChange(() => this.Foreign, value, ref this._foreign); }
		}

		public long ForeignRaw 
		{ 
			get { return this._foreignRaw; } 
			set { this.NotifyOfChange(() => this.ForeignRaw, value, ref this._foreignRaw); } 
		}

		public TcpState State
		{
			get { return this._state; }
			set
			{
				this.NotifyOfChange(() => this.State, value, ref this._state);
				// This runs after State is notified, so StateFormatted is rebuilt from the new
				// value. Its setter is private, and this is the only assignment to it in the
				// class.
				this.StateFormatted = ConnectionController.GetTcpStateFriendlyText(value);
			}
		}

		public string StateFormatted
		{
			get { return this._stateFormatted; }
			private set { this.NotifyOfChange(() => this.StateFormatted, value, ref this._stateFormatted); }
		}

		public string StateTooltip
		{
			get { return this._stateTooltip; }
			set { this.NotifyOfChange(() => this.StateTooltip, value, ref this._stateTooltip); }
		}

		public string ProcName
		{
			get { return this._procName; }
			set { this.NotifyOfChange(() => this.ProcName, value, ref this._procName); }
		}

		public int ProcessId
		{
			get { return this._processId; }
			set
			{
				// This uses the string-name overload of NotifyOfChange rather than the expression
				// form used by the other properties.
				this.NotifyOfChange(value, ref this._processId, "ProcessId");
				// A value of 0 shows "(none)"; 4312 shows "4312".
				this.ProcessIdFormatted = value != 0 ? this._processId.ToString() : "(none)";
			}
		}

		public string ProcessIdFormatted
		{
			get { return this._processIdFormatted; }
			set { this.NotifyOfChange(value, ref this._processIdFormatted, "ProcessIdFormatted"); }
		}

		#endregion
	}
}
