/*
 * Kinds of log entry: connection stages, severity levels and test results.
 */
namespace WindowsDashboard.Logging
{
    public enum LogEntryType
    {
        ConnectionRequest,

        Connected,

        DisconnectionRequest,

        Disconnected,

        Information,

        Warning,

        Error,

        TestResult
    }
}
