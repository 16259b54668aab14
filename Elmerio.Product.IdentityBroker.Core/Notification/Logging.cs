using System;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A log entry of the gateway.</summary>
    public interface IGatewayLogEntry : INotificationMessage
    {
        /// <summary>When it was written (UTC).</summary>
        DateTime Timestamp { get; }
        /// <summary>The module.</summary>
        string Module { get; }
        /// <summary>The severity.</summary>
        SeverityType Severity { get; }
        /// <summary>The level.</summary>
        LoggingLevel Level { get; }
        /// <summary>The text.</summary>
        string Message { get; }
    }

    /// <summary>A log entry of the gateway.</summary>
    public class GatewayLogEntry : IGatewayLogEntry
    {
        /// <summary>Creates the entry.</summary>
        public GatewayLogEntry(DateTime timestamp, string module, SeverityType severity, LoggingLevel level, string message)
        {
            Timestamp = timestamp;
            Module = module;
            Severity = severity;
            Level = level;
            Message = message;
        }

        /// <inheritdoc />
        public DateTime Timestamp { get; private set; }
        /// <inheritdoc />
        public string Module { get; private set; }
        /// <inheritdoc />
        public SeverityType Severity { get; private set; }
        /// <inheritdoc />
        public LoggingLevel Level { get; private set; }
        /// <inheritdoc />
        public string Message { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("{0:u} {1} {2} [{3}] {4}", Timestamp, Severity, Level, Module, Message);
        }
    }

    /// <summary>A log entry about an exception.</summary>
    public class ExceptionLogEntry : GatewayLogEntry
    {
        /// <summary>Creates the entry.</summary>
        public ExceptionLogEntry(IElmerioBranding branding, DateTime timestamp, SeverityType severity, Exception exception)
            : base(timestamp, branding == null ? string.Empty : branding.CompanyAndProductName, severity, LoggingLevel.Error, Convert.ToString(exception))
        {
            Exception = exception;
        }

        /// <summary>Creates the entry for the given module, severity and level.</summary>
        public ExceptionLogEntry(DateTime timestamp, string module, SeverityType severity, LoggingLevel level, Exception exception)
            : base(timestamp, module, severity, level, Convert.ToString(exception))
        {
            Exception = exception;
        }

        /// <summary>The exception.</summary>
        public Exception Exception { get; private set; }
    }

    /// <summary>The notification that carries a log entry.</summary>
    public class LogEntryNotification : INotificationMessage
    {
        /// <summary>Creates the notification.</summary>
        public LogEntryNotification(IGatewayLogEntry logEntry)
        {
            if (logEntry == null) throw new ArgumentNullException("logEntry");
            LogEntry = logEntry;
        }

        /// <summary>The entry.</summary>
        public IGatewayLogEntry LogEntry { get; private set; }
    }

    /// <summary>Logging through the message service: each call sends a <see cref="LogEntryNotification"/>.</summary>
    public static class MessageServiceLoggingExtensions
    {
        /// <summary>Logs information.</summary>
        public static void Log(this INotificationMessageService messageService, string message, string module = "", LoggingLevel level = LoggingLevel.Medium)
        {
            Send(messageService, message, module, SeverityType.Information, level);
        }

        /// <summary>Logs a warning.</summary>
        public static void LogWarning(this INotificationMessageService messageService, string message, string module = "", LoggingLevel level = LoggingLevel.Warning)
        {
            Send(messageService, message, module, SeverityType.Warning, level);
        }

        /// <summary>Logs an exception with the given severity and level.</summary>
        public static void LogException(this INotificationMessageService messageService, Exception exception, SeverityType severity, LoggingLevel level, string module)
        {
            if (messageService == null) throw new ArgumentNullException("messageService");
            if (exception == null) throw new ArgumentNullException("exception");
            messageService.NotifyRegisteredSinksOfMessage(new LogEntryNotification(new ExceptionLogEntry(DateTime.UtcNow, module, severity, level, exception)));
        }

        /// <summary>Logs an error.</summary>
        public static void LogError(this INotificationMessageService messageService, string message, string module = "", LoggingLevel level = LoggingLevel.Error)
        {
            Send(messageService, message, module, SeverityType.Error, level);
        }

        private static void Send(INotificationMessageService messageService, string message, string module, SeverityType severity, LoggingLevel level)
        {
            if (messageService == null) throw new ArgumentNullException("messageService");
            messageService.NotifyRegisteredSinksOfMessage(new LogEntryNotification(new GatewayLogEntry(DateTime.UtcNow, module, severity, level, message)));
        }
    }
}
