/*
 * Field names for log entries. Each string equals a property name on EvroDexErrorLogEntry, so
 * renaming either side breaks the match.
 */
namespace Elmerio.EventBroker.Web
{
    public static class LogFields
    {
        public const string Timestamp = "Timestamp";
        public const string Severity = "LogEntrySeverity";
        public const string Source = "LogEntrySource";
        public const string Module = "LogEntryModule";
        public const string Message = "LogEntryMessage";
    }
}
