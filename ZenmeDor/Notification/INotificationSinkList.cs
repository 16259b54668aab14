namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is the list of sinks of one message type.
    /// </summary>
    /// <typeparam name="T">The type of the messages.</typeparam>
    public interface INotificationSinkList<T> : IList<INotificationSink<T>>, INotificationSink<T>, IRegisteredNotificationSinkList
    {
    }
}
