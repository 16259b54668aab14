using System;
using ZenmeDor;

namespace Elmerio.Notification
{
    /// <summary>
    /// A notification that carries a log entry, so log writers can be reached through the message service.
    /// </summary>
    public interface ILogEntryNotification : INotificationMessage
    {
        /// <summary>
        /// Gets the UTC time the notification was raised.
        /// </summary>
        DateTime TimeStamp { get; }

        /// <summary>
        /// Gets the log entry the notification carries.
        /// </summary>
        /// <returns>The log entry.</returns>
        ILogEntry GetLogEntry();
    }
}
