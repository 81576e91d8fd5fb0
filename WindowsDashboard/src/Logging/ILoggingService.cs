/*
 * Keeps log entries in an observable collection; Write adds a typed entry whose description
 * defaults to empty, WriteException takes an exception, and Preset takes a type and a subject.
 */
using System;
using Prisarex.Extensions.MVVM.Interfaces;
using Prisarex.Extensions.Models;

namespace WindowsDashboard.Logging
{
    public interface ILoggingService : ISubscribe
    {
        IObservableCollectionEx<ILogModel> Entries { get; }

        void Write(LogEntryType type, string title, string message, string description = "");

        void WriteException(string message, Exception ex);

        void Preset(LogEntryType type, string subject);
    }
}
