/*
 * Serializable notification that wraps one log entry together with the moment the notification was
 * created, so a log entry can travel through the notification service to its sinks.
 */
using System;
using ZenmeDor;

namespace Elmerio.Notification
{
    
    [Serializable]
    public class LogEntryNotification: ILogEntryNotification
    {
        private readonly ILogEntry _LogEntry;
        private readonly DateTime _TimeStamp;

        /// <summary>
        /// Stamps the notification with the current UTC time when no time is given.
        /// </summary>
        public LogEntryNotification(ILogEntry logEntry): this(logEntry, DateTime.UtcNow) {

        }

        public LogEntryNotification(ILogEntry logEntry, DateTime timeStamp)
        {
            // The entry is required, but the timestamp is not validated.
            if (logEntry == null) throw new ArgumentNullException("logEntry");
            _TimeStamp = timeStamp;
            _LogEntry = logEntry;
        }

        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
        }

        public ILogEntry GetLogEntry()
        {
            return _LogEntry;
        }

    }
}
