/*
 * Exposes a read-only log record: when and where it came from, its severity, message and level.
 */
using System;
namespace ZenmeDor
{
    public interface ILogEntry
    {
        DateTime Timestamp { get; }
        string LogEntrySource { get; }
        string LogEntryModule { get; }
        SeverityType LogEntrySeverity { get; }
        string LogEntryMessage { get; }
        LoggingLevel LogEntryLevel { get; }
    }
}
