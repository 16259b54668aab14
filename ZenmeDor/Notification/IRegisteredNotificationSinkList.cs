namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface hands messages to the sinks registered for their types.
    /// </summary>
    public interface IRegisteredNotificationSinkList
    {
        /// <summary>
        /// This method hands a message to the registered sinks.
        /// </summary>
        /// <typeparam name="T">The type of the message.</typeparam>
        /// <param name="message">The message.</param>
        void NotifyRegisteredSinksOfMessage<T>(T message) where T : INotificationMessage;

        /// <summary>
        /// This method hands messages to the registered sinks.
        /// </summary>
        /// <typeparam name="T">The type of the messages.</typeparam>
        /// <param name="messages">The messages.</param>
        void NotifyRegisteredSinksOfMessages<T>(IEnumerable<T> messages) where T : INotificationMessage;
    }
}
