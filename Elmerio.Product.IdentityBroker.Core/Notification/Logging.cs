/*
 * Sends log entries as LogEntryNotification messages through the message service's
 * NotifyRegisteredSinksOfMessage, always stamped with the current UTC time. Log, LogWarning and
 * LogError share Send and differ only in severity and default level. LogException takes both
 * severity and level from the caller and logs the exception's text. ExceptionLogEntry instead
 * takes its timestamp from the caller and uses the product's company and product name as its
 * source, or an empty string without branding.
 */
using System;
using ZenmeDor;
using Elmerio.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A log entry about an exception in a branded product: its source is the product's name.</summary>
    public class ExceptionLogEntry : LogEntry
    {
        /// <summary>Creates the entry.</summary>
        public ExceptionLogEntry(IElmerioBranding branding, DateTime timestamp, SeverityType severity, Exception exception)
            : base(timestamp, branding == null ? string.Empty : branding.CompanyAndProductName, string.Empty, severity, Convert.ToString(exception), LoggingLevel.Error)
        {
        }
    }

    /// <summary>Logging through the message service: each call sends a <see cref="LogEntryNotification"/>.</summary>
    public static class MessageServiceLoggingExtensions
    {
        /// <summary>Logs information.</summary>
        public static void Log(this INotificationMessageService messageService, string message, string module = "", LoggingLevel level = LoggingLevel.Medium)
        {
            // Uses Information severity, with Medium as the default level.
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
            // The message is Exception.ToString, so it carries the type, message and stack trace.
            messageService.NotifyRegisteredSinksOfMessage(new LogEntryNotification(new LogEntry(DateTime.UtcNow, string.Empty, module, severity, Convert.ToString(exception), level)));
        }

        /// <summary>Logs an error.</summary>
        public static void LogError(this INotificationMessageService messageService, string message, string module = "", LoggingLevel level = LoggingLevel.Error)
        {
            Send(messageService, message, module, SeverityType.Error, level);
        }

        /// <summary>
        /// Rejects a null service; a null message is passed on unchanged.
        /// </summary>
        private static void Send(INotificationMessageService messageService, string message, string module, SeverityType severity, LoggingLevel level)
        {
            if (messageService == null) throw new ArgumentNullException("messageService");
            // The source is always empty, unlike ExceptionLogEntry, which names the branded
            // product.
            messageService.NotifyRegisteredSinksOfMessage(new LogEntryNotification(new LogEntry(DateTime.UtcNow, string.Empty, module, severity, message, level)));
        }
    }
}
