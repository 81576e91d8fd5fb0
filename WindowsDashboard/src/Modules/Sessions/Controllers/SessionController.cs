namespace WindowsDashboard.Modules.Sessions.Controllers
{
    using Prisarex.NativeMethods.Extensions.TerminalServices;

    /// <summary>
    ///     The session controller class.
    /// </summary>
    public static class SessionController
    {
        /// <summary>
        ///     Gets the tooltip.
        /// </summary>
        /// <param name="connectionType">The connection type.</param>
        /// <returns>a string.</returns>
        public static string GetTooltip(string connectionType)
        {
            // Fallback for any state string not listed below, including null. A null key matches
            // no case and reaches the default branch.
            var result = "I am sure this means something, just not sure.";

            // Matching is exact and case-sensitive, so "active" falls through to the fallback
            // text.
            switch (connectionType)
            {
                case "Active":
                    result = "A user is logged on to the session.";
                    break;

                case "Connected":
                    result = "A client is connected to the session.";
                    break;

                case "ConnectQuery":
                    result = "The session is in the process of connecting to a client.";
                    break;

                case "Disconnected":
                    result = "The session is active, but the client has disconnected from it.";
                    break;

                case "Idle":
                    result = "The session is waiting for a client to connect.";
                    break;

                case "Reset":
                    result = "The session is being reset.";
                    break;

                case "Down":
                    result = "The session is down due to an error.";
                    break;

                // Both spellings of the state share one text, so either form of the state name
                // shows the same tooltip.
                case "Listen":
                case "Listening":
                    result = "The session is listening for connections.";
                    break;

                // Both spellings share one text.
                case "Shadow":
                case "Shadowing":
                    result = "This session is shadowing another session.";
                    break;

                // Both spellings share one text.
                case "Init":
                case "Initializing":
                    result = "The session is initializing.";
                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        ///     Transmits the message.
        /// </summary>
        /// <param name="serverName">The server name.</param>
        /// <param name="sessionId">The session id.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        public static void TransmitMessage(string serverName, int sessionId, string title, string message)
        {
            // A thin pass-through: any failure comes from the helper and is not caught here.
            TerminalServicesHelper.TransmitMessage(serverName, sessionId, title, message);
        }

        /// <summary>
        ///     Disconnects the specified server name.
        /// </summary>
        /// <param name="serverName">The server name.</param>
        /// <param name="sessionId">The session id.</param>
        public static void Disconnect(string serverName, int sessionId)
        {
            // Not caught here; errors reach the caller.
            TerminalServicesHelper.Disconnect(serverName, sessionId);
        }

        /// <summary>
        ///     Logoffs the specified server name.
        /// </summary>
        /// <param name="serverName">The server name.</param>
        /// <param name="sessionId">The session id.</param>
        public static void Logoff(string serverName, int sessionId)
        {
            // Not caught here; errors reach the caller.
            TerminalServicesHelper.Logoff(serverName, sessionId);
        }
    }
}
