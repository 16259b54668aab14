namespace ZenmeDor
{
    using System;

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
}
