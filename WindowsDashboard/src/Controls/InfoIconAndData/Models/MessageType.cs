/*
 * Distinguishes informational messages from error messages; there are only these two values.
 */
namespace WindowsDashboard.Controls.InfoIconAndData.Models
{
    public enum MessageType
    {
        Info,

        Error,
    }
}
