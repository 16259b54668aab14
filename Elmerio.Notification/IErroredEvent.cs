using System;
using ZenmeDor;

namespace Elmerio.Notification
{
    /// <summary>
    /// Raised when work fails.
    /// </summary>
    public interface IErroredEvent : INotificationMessage
    {
        /// <summary>
        /// Gets the exception the work failed with.
        /// </summary>
        Exception Error { get; }

        /// <summary>
        /// Gets how long the work ran before it failed.
        /// </summary>
        TimeSpan Duration { get; }
    }
}
