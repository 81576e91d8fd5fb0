/*
 * One log entry: a Guid Id, an entry type with a read-only numeric sort key, a timestamp, a title,
 * a message and a description.
 */
using System;

namespace WindowsDashboard.Logging
{
    public interface ILogModel
	{
        Guid Id { get; set; }

        LogEntryType LogType { get; set; }

        int LogTypeSortValue { get; }

        DateTime DateStamp { get; set; }

        string Title { get; set; }

        string Message { get; set; }

        string Description { get; set; }
	}
}
