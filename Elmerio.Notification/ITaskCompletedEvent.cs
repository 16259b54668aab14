using System;

namespace Elmerio.Notification
{
    /// <summary>
    /// Raised when a task finishes normally.
    /// </summary>
    public interface ITaskCompletedEvent : ITaskEvent
    {
        /// <summary>
        /// Gets how long the task ran.
        /// </summary>
        TimeSpan Duration { get; }
    }
}
