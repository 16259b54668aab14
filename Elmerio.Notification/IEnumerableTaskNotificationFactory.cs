namespace Elmerio.Notification
{
    /// <summary>
    /// A task notification factory for a task that enumerates items, kept told of how many have passed.
    /// </summary>
    public interface IEnumerableTaskNotificationFactory : ITaskNotificationFactory
    {
        /// <summary>
        /// Gets or sets the number of items enumerated so far.
        /// </summary>
        int Count { get; set; }
    }
}
