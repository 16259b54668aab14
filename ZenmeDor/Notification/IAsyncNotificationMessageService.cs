namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a notification message service that queues messages for later delivery.
    /// </summary>
    public interface IAsyncNotificationMessageService : INotificationMessageService, IAsyncRegisteredNotificationSinkList
    {
    }
}
