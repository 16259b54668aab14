namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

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
}
