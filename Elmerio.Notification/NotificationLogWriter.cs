/*
 * Log writer that turns each written entry into a notification and passes it to the message
 * service for its registered sinks. It does the reverse of LogWriterSink, which turns such
 * notifications back into log writes.
 */
using System;
using ZenmeDor;

namespace Elmerio.Notification
{
    public class NotificationLogWriter : ILogWriter
    {
        private readonly INotificationMessageService _MessageService;

        public NotificationLogWriter(INotificationMessageService messageService)
        {
            if (messageService == null) throw new ArgumentNullException("messageService");
            _MessageService = messageService;
        }

        /// <summary>
        /// Holds no resources of its own, and the message service is not disposed here.
        /// </summary>
        public void Dispose()
        {
            //No Action Required
        }

        public void WriteLogEntry(ILogEntry logEntry)
        {
            _MessageService.NotifyRegisteredSinksOfMessage(new LogEntryNotification(logEntry));
        }
    }
}
