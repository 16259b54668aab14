using System;

namespace Elmerio.Notification
{
    /// <summary>
    /// Creates the notifications a <see cref="TaskNotifier{T}"/> sends for one task.
    /// </summary>
    public interface ITaskNotificationFactory
    {
        /// <summary>
        /// Creates the message sent when the task starts.
        /// </summary>
        /// <param name="taskId">The id of the task.</param>
        /// <returns>The started message.</returns>
        IStartedEvent GetStartedMessage(Guid taskId);

        /// <summary>
        /// Creates the detail of the process listed while the task runs.
        /// </summary>
        /// <returns>The process detail.</returns>
        IServiceProcessDetail GetServiceProcessDetail();

        /// <summary>
        /// Creates the message sent when the task finishes normally.
        /// </summary>
        /// <param name="taskId">The id of the task.</param>
        /// <param name="duration">How long the task ran.</param>
        /// <returns>The completed message.</returns>
        ITaskCompletedEvent GetCompletedMessage(Guid taskId, TimeSpan duration);

        /// <summary>
        /// Creates the message sent when the task fails.
        /// </summary>
        /// <param name="taskId">The id of the task.</param>
        /// <param name="error">The exception the task failed with.</param>
        /// <param name="duration">How long the task ran before it failed.</param>
        /// <returns>The errored message.</returns>
        IErroredEvent GetErroredMessage(Guid taskId, Exception error, TimeSpan duration);
    }
}
