namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This interface marks a message published through a notification message service.
    /// </summary>
    public interface INotificationMessage
    {
    }

    /// <summary>
    /// This interface marks a message that is forwarded to remote monitors.
    /// </summary>
    public interface IMonitorNotificationMessage : INotificationMessage
    {
    }

    /// <summary>
    /// This interface is something that can be cancelled.
    /// </summary>
    public interface ICancellable
    {
        /// <summary>
        /// This property returns whether it has been cancelled.
        /// </summary>
        bool Cancelled
        {
            get;
        }

        /// <summary>
        /// This method cancels it.
        /// </summary>
        void Cancel();
    }

    /// <summary>
    /// This interface is a message that a receiver can cancel.
    /// </summary>
    public interface ICancellableNotificationMessage : ICancellable, INotificationMessage
    {
    }

    /// <summary>
    /// This interface receives messages of a type.
    /// </summary>
    /// <typeparam name="T">The type of the messages.</typeparam>
    public interface INotificationSink<in T>
    {
        /// <summary>
        /// This method receives a message.
        /// </summary>
        /// <param name="message">The message.</param>
        void Notify(T message);
    }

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

    /// <summary>
    /// This interface is the list of sinks of one message type.
    /// </summary>
    /// <typeparam name="T">The type of the messages.</typeparam>
    public interface INotificationSinkList<T> : IList<INotificationSink<T>>, INotificationSink<T>, IRegisteredNotificationSinkList
    {
    }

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

    /// <summary>
    /// This interface queues messages and hands them to the registered sinks when
    /// <see cref="DeliverMessages"/> is called.
    /// </summary>
    public interface IAsyncRegisteredNotificationSinkList : IRegisteredNotificationSinkList, IDisposable
    {
        /// <summary>
        /// This method hands the queued messages to the registered sinks.
        /// </summary>
        void DeliverMessages();
    }

    /// <summary>
    /// This interface is a notification message service that queues messages for later delivery.
    /// </summary>
    public interface IAsyncNotificationMessageService : INotificationMessageService, IAsyncRegisteredNotificationSinkList
    {
    }

    /// <summary>
    /// This interface collects messages for a client to pull.
    /// </summary>
    public interface IRegisteredNotificationSinkCollator
    {
        /// <summary>
        /// This method returns and forgets the messages collected so far.
        /// </summary>
        /// <returns>The messages.</returns>
        IEnumerable<INotificationMessage> RetrieveMessages();
    }

    /// <summary>
    /// This interface gives each remote client the messages collected for it.
    /// </summary>
    public interface IRemotingNotificationMessageCollector
    {
        /// <summary>
        /// This method returns the messages collected for a client since its last call.
        /// </summary>
        /// <param name="remotingClientId">The client.</param>
        /// <returns>The messages.</returns>
        IEnumerable<INotificationMessage> CollectRemotingNotifications(Guid remotingClientId);
    }

    /// <summary>
    /// This interface gives each remote client the messages collected for it, serialized.
    /// </summary>
    public interface IRemotingNotificationSerializationCollector
    {
        /// <summary>
        /// This method returns the messages collected for a client since its last call, each serialized.
        /// </summary>
        /// <param name="remotingClientId">The client.</param>
        /// <returns>The serialized messages.</returns>
        byte[][] CollectRemotingNotifications(Guid remotingClientId);
    }
}
