namespace WindowsDashboard.Modules.Sessions.Commands
{
    using System.Linq;
    using Base.Commands;
    using ViewModels;

    /// <summary>
    ///     The context menu command class.
    /// </summary>
    /// <seealso cref="WindowsDashboard.Modules.Base.Commands.CommandBase" />
    public class ContextMenuCommand : CommandBase
    {
        private readonly ISessionsViewModel _vm;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ContextMenuCommand" /> class.
        /// </summary>
        /// <param name="vm">The vm.</param>
        public ContextMenuCommand(ISessionsViewModel vm)
        {
            _vm = vm;
        }

        /// <summary>
        ///     Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">
        ///     Data used by the command. If the command does not require data to be passed, this object can be set to null.
        /// </param>
        /// <returns>
        ///     true if this command can be executed; otherwise, false.
        /// </returns>
        public override bool CanExecute(object parameter)
        {
            // Sessions with these window station names can never be logged off from the menu. The
            // match is exact and case-sensitive.
            var reservedStations = new[] { "Console", "Services" };
            var str = parameter as string;

            // With no action name or no selected row, every menu entry is disabled.
            if (string.IsNullOrEmpty(str) || _vm.CurrentViewItem == null)
            {
                return false;
            }

            var connectionState = _vm.CurrentViewItem.ConnectionState;
            var windowStationName = _vm.CurrentViewItem.WindowStationName;
            var isLocal = _vm.CurrentViewItem.IsLocal;

            switch (str)
            {
                case "message":
                    // Messages are offered only to sessions in the Active state.
                    return connectionState == "Active";

                case "disconnect":
                    // A session that is already disconnected cannot be disconnected again; a local
                    // session never can be.
                    if (connectionState != "Disconnected")
                    {
                        return !isLocal;
                    }

                    // Falls through to the final return false for Disconnected sessions.
                    break;

                case "logoff":
                    // The local session is never offered for log off.
                    if (isLocal)
                    {
                        return false;
                    }
                    // A null station name is not in the list, so log off is allowed for it.
                    return !reservedStations.Contains(windowStationName);

                default:
                    return false;
            }

            return false;
        }

        /// <summary>
        ///     Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">
        ///     Data used by the command. If the command does not require data to be passed, this object can be set to null.
        /// </param>
        public override void Execute(object parameter)
        {
            var str = parameter as string;

            // Execute does not repeat the state checks in CanExecute; it relies on the command
            // binding to block disabled entries.
            if (string.IsNullOrEmpty(str) || _vm.CurrentViewItem == null)
            {
                return;
            }
            var item = _vm.CurrentViewItem;
            // Unknown action names do nothing.
            switch (str)
            {
                case "message":
                    // Unlike the other actions, no session id is passed here.
                    _vm.TransmitMessage();
                    break;

                case "disconnect":
                    _vm.Disconnect(item.SessionId);
                    break;

                case "logoff":
                    _vm.Logoff(item.SessionId);
                    break;
            }
        }
    }
}
