/*
 * Abstract base for task notification events. It fixes a non-empty task id and a UTC creation time
 * at construction, and it assembles a log entry from parts that subclasses supply.
 */
using System;
using ZenmeDor;

namespace Elmerio.Notification
{
    [Serializable]
    public abstract class TaskEvent : ITaskEvent
    {
        private readonly Guid _TaskId;
        private readonly DateTime _TimeStamp;

        protected TaskEvent(Guid taskId)
        {
            // Guid.Empty is rejected, so every event carries a non-empty task id.
            if (taskId == Guid.Empty) throw new ArgumentOutOfRangeException("taskId");

            _TaskId = taskId;
            _TimeStamp = DateTime.UtcNow;
        }

        public Guid TaskId
        {
            get { return _TaskId; }
        }

        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
        }

        public ILogEntry GetLogEntry()
        {
            // Each call builds a new entry and calls every abstract part again; the timestamp is
            // the event's creation time, not the time of this call.
            return new LogEntry(_TimeStamp, GetLogEntrySource(), GetLogEntryModule(), GetLogEntrySeverity(), GetLogEntryMessage(), GetLogEntryLevel());
        }

        protected abstract LoggingLevel GetLogEntryLevel();

        protected abstract string GetLogEntryMessage();

        protected abstract SeverityType GetLogEntrySeverity();

        protected abstract string GetLogEntryModule();

        protected abstract string GetLogEntrySource();
    }
}
