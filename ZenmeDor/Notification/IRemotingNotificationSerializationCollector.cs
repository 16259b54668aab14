namespace ZenmeDor
{
    using System;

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
