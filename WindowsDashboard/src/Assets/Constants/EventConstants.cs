/*
 * Supplies tooltip texts for the columns of an event log view, one per displayed event property.
 * Each is plain text with no placeholders, so it is shown as written.
 */
namespace WindowsDashboard.Assets.Constants
{
    public static class EventConstants
    {
        public const string RecordNumberTooltip = "Identifies the event within the Windows NT event log file. This is specific to the log file and is used together with the log file name to uniquely identify an instance of this class.";

        public const string LogFileTooltip = "Name of Windows NT event log file. Together with RecordNumber, this is used to uniquely identify an instance of this class.";

        public const string TypeDescriptionTooltip = "Type of event. This is an enumerated string. It is preferable to use the EventType property rather than the Type property.";

        public const string TimeGeneratedTooltip = "Date and time event was generated.";

        public const string EventCodeTooltip = "Value of the lower 16-bits of the EventIdentifier property. It is present to match the value displayed in the Windows NT\u2002Event Viewer.";

        public const string SourceNameTooltip = "Name of the source (application, service, driver, or subsystem) that generated the entry. It is used, together with EventIdentifier to uniquely identify a Windows NT event type.";
    }
}
