/*
 * Backs the details dialog for one network connection. The constructor fills the texts with a
 * placeholder, takes the diagram type from the connection's TCP state, sets the small diagram size
 * and then starts SetConnectionDetails. That method builds a sentence about the local and remote
 * ends, using a reverse DNS name when one can be found, and a state description from
 * ConnectionController. ZoomCommand is handed this view model, and Zoom flips the diagram between
 * its two sizes.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using WindowsDashboard.Helpers;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Connections.Commands;
using WindowsDashboard.Modules.Connections.Controllers;
using WindowsDashboard.Modules.Connections.Models;

namespace WindowsDashboard.Modules.Connections.ViewModels
{
    public class ConnectionPropertiesViewModel : PropertiesViewModelBase<IConnectionModel>
    {
        /// <summary>
        /// Serves as both the small diagram's width and the value Zoom compares DiagramWidth
        /// against to tell which size is showing.
        /// </summary>
        private const int MinWidth   = 540;
        /// <summary>
        /// Shared placeholder for TcpSpecifics and TcpDescription until SetConnectionDetails
        /// assigns the real texts.
        /// </summary>
        private const string WaitMessage = "Please Wait...";
        private string _tcpSpecifics;
        private string _tcpDescription;
        private string _descriptionHeader;
        /// <summary>
        /// Set once in the constructor from the connection's state and not changed afterwards.
        /// </summary>
        private TcpState _diagramType;
        private double _diagramWidth;
        private double _diagramHeight;

        public string TcpSpecifics
        {
            get { return _tcpSpecifics; }
            set { NotifyOfChange(value, ref _tcpSpecifics, "TcpSpecifics"); }
        }
        public string TcpDescription
        {
            get { return _tcpDescription; }
            set { NotifyOfChange(value, ref _tcpDescription, "TcpDescription"); }
        }
        public string DescriptionHeader
        {
            get { return _descriptionHeader; }
            set { NotifyOfChange(value, ref _descriptionHeader, "DescriptionHeader"); }
        }
        public TcpState DiagramType
        {
            get { return _diagramType; }
            set { NotifyOfChange(value, ref _diagramType, "DiagramType"); }
        }
        public double DiagramWidth
        {
            get { return _diagramWidth; }
            set { NotifyOfChange(value, ref _diagramWidth, "DiagramWidth"); }
        }
        public double DiagramHeight
        {
            get { return _diagramHeight; }
            set { NotifyOfChange(value, ref _diagramHeight, "DiagramHeight"); }
        }
        public ZoomCommand ZoomCommand { get; set; }

        /// <summary>
        /// The placeholder texts are written to the fields directly, without change notification.
        /// SetConnectionDetails runs last and executes synchronously up to its first await. For
        /// wildcard or loopback foreign addresses, or an empty lookup address, the final texts are
        /// therefore already set when the constructor returns.
        /// </summary>
        public ConnectionPropertiesViewModel(IConnectionModel connection) : base(connection)
        {
            Title              = "Connection Details";
            _tcpSpecifics      = WaitMessage;
            _tcpDescription    = WaitMessage;
            _descriptionHeader = "Description";
            ZoomCommand        = new ZoomCommand(this);
            DiagramType        = connection.State;
            // Starts at the small size of 540 x 813.
            SetImageSize(0);
            SetConnectionDetails();
        }

        /// <summary>
        /// async void so the constructor can start the DNS lookup without waiting; the texts show
        /// "Please Wait..." until it finishes.
        /// </summary>
        private async void SetConnectionDetails()
        {
            string specifics;
            // Wildcard and loopback foreign addresses have no remote host to resolve, so only the
            // local end is described.
            if (!new[] { "0.0.0.0", "[::]", "[::1]" }.Any(x => CurrentItem.Foreign.Contains(x)))
            {
                var hostname      = "Unknown";
                // An empty or null result skips the DNS lookup, so the text shows "Unknown".
                var ipToLookup    = ConnectionController.GetIpFromNetstatAddress(CurrentItem.Foreign);
                IPHostEntry dnslookup = null;
                if (!string.IsNullOrEmpty(ipToLookup))
                {
                    // A failed or timed-out reverse lookup leaves the hostname as "Unknown".
                    try { dnslookup = await Dns.GetHostEntryAsync(ipToLookup); }
                    catch { /* ignored */ }
                }
                // dnslookup is still null here when the lookup was skipped or threw.
                if (dnslookup != null) hostname = dnslookup.HostName;
                specifics = $"Local Connection \"{CurrentItem.Local}\" and " +
                        $"Remote Connection \"{CurrentItem.Foreign}\" ({hostname}) " +
                        $"are currently in a(n) {CurrentItem.StateFormatted} state.";
            }
            else
                specifics = $"Local Connection \"{CurrentItem.Local}\" is currently in " +
                       $"a(n) {CurrentItem.StateFormatted} state.";
            TcpSpecifics       = specifics;
            // An Unknown state gets a generic header and a fixed message instead of a call to
            // GetTcpStateDescription.
            DescriptionHeader  = CurrentItem.State != TcpState.Unknown ? $"What does {CurrentItem.StateFormatted} mean?" : "Description";
            TcpDescription     =  CurrentItem.State != TcpState.Unknown ? ConnectionController.GetTcpStateDescription(CurrentItem.State) : "Connection does not have a valid TCP state.";
        }

        /// <summary>
        /// 0 selects the small diagram (540 x 813) and any other value the large one (797 x 1200).
        /// </summary>
        private void SetImageSize(int size)
        {
            // Worked example: Zoom called at width 540 passes 1, giving 797 x 1200; called at 797
            // it passes 0, giving 540 x 813.
            DiagramWidth  = size == 0  ? MinWidth : 797;
            DiagramHeight = size == 0 ? 813 : 1200;
        }

        public void Zoom()
        {
            // Toggles between the two sizes, using the width to tell which is showing now.
            SetImageSize(DiagramWidth.Equals(MinWidth) ? 1 : 0);
        }
    }
}
