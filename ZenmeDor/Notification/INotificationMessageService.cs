namespace ZenmeDor
{
    /// <summary>
    /// This interface is a publish and subscribe service of messages by type.
    /// </summary>
    public interface INotificationMessageService : IRegisteredNotificationSinkList
    {
        /// <summary>
        /// This method registers a sink for the messages of a type.
        /// </summary>
        /// <typeparam name="T">The type of the messages.</typeparam>
        /// <param name="sink">The sink.</param>
        void Subscribe<T>(INotificationSink<T> sink) where T : INotificationMessage;

        /// <summary>
        /// This method removes a sink registered for the messages of a type.
        /// </summary>
        /// <typeparam name="T">The type of the messages.</typeparam>
        /// <param name="sink">The sink.</param>
        void Unsubscribe<T>(INotificationSink<T> sink) where T : INotificationMessage;
    }
}
