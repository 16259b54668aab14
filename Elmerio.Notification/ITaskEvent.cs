using System;

namespace Elmerio.Notification
{
    /// <summary>
    /// A logged notification about one task.
    /// </summary>
    public interface ITaskEvent : ILogEntryNotification
    {
        /// <summary>
        /// Gets the id of the task.
        /// </summary>
        Guid TaskId { get; }
    }
}
