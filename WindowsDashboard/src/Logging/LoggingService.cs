using System;
using System.Threading;
using WindowsDashboard.Assets.Constants;
using Prisarex.Extensions.Models;
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Logging
{
    /// <summary>
    /// The application's activity log, shown by the Activity Log page. Entries are added in the
    /// order they are written; an entry written off the thread that created the service is added
    /// on that thread, since bound grids may only change there.
    /// </summary>
    public class LoggingService : ModelBase, ILoggingService
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;

        public IObservableCollectionEx<ILogModel> Entries { get; } = new ObservableCollectionEx<ILogModel>();

        public void Write(LogEntryType type, string title, string message, string description = "")
        {
            var entry = new LogModel
            {
                Id = Guid.NewGuid(),
                LogType = type,
                DateStamp = DateTime.Now,
                Title = title,
                Message = message,
                Description = description
            };

            if (_context == null || _context == SynchronizationContext.Current) Entries.Add(entry);
            else _context.Post(_ => Entries.Add(entry), null);
        }

        public void WriteException(string message, Exception ex)
        {
            Write(LogEntryType.Error, message, ex.Message, ex.ToString());
        }

        /// <summary>
        /// Writes the standard entry of a connection step; subject is the machine name.
        /// </summary>
        public void Preset(LogEntryType type, string subject)
        {
            switch (type)
            {
                case LogEntryType.ConnectionRequest:
                    Write(type, string.Format(LoggingConstants.ConnectRequestHeader, subject), string.Format(LoggingConstants.ConnectRequestMessage, subject));
                    break;
                case LogEntryType.Connected:
                    Write(type, string.Format(LoggingConstants.ConnectedHeader, subject), string.Format(LoggingConstants.ConnectedMessage, subject));
                    break;
                case LogEntryType.DisconnectionRequest:
                    Write(type, string.Format(LoggingConstants.DisconnectRequestHeader, subject), string.Format(LoggingConstants.DisconnectRequestMessage, subject));
                    break;
                case LogEntryType.Disconnected:
                    Write(type, string.Format(LoggingConstants.DisconnectedHeader, subject), string.Format(LoggingConstants.DisconnectedMessage, subject));
                    break;
                default:
                    Write(type, subject, subject);
                    break;
            }
        }
    }
}
