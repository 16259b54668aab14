namespace ZenmeDor
{
    using System.Collections.Generic;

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
}
