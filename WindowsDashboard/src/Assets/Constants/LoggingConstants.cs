/*
 * Holds header and message format strings in pairs for four connection stages: connect requested,
 * connected, disconnect requested and disconnected. Each has a single {0} placeholder filled
 * through string.Format, and every header puts {0} first, so those entries lead with it.
 */
namespace WindowsDashboard.Assets.Constants
{
    public static class LoggingConstants
    {
        public const string ConnectRequestHeader = "{0}: Connection Request";

        public const string ConnectRequestMessage = "A connection has been requested to {0}.";

        public const string ConnectedHeader = "{0}: Connection Established";

        public const string ConnectedMessage = "A connection to {0} has been established.";

        public const string DisconnectRequestHeader = "{0}: Disconnect Request";

        public const string DisconnectRequestMessage = "A disconnect has been requested from {0}.";

        public const string DisconnectedHeader = "{0}: Disconnect Successful";

        public const string DisconnectedMessage = "The connection to {0} has been successfully terminated.";
    }
}
