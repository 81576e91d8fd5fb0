using System;

namespace WindowsDashboard.Logging
{
    /// <summary>
    /// One entry of the shared log, as LoggingService writes it.
    /// </summary>
    public class LogModel : ILogModel
    {
        public Guid Id { get; set; }

        public LogEntryType LogType { get; set; }

        public int LogTypeSortValue => (int)LogType;

        public DateTime DateStamp { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public string Description { get; set; }
    }
}
