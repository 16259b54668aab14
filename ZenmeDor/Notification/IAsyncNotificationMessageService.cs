namespace ZenmeDor
{
    /// <summary>
    /// This interface is a notification message service that queues messages for later delivery.
    /// </summary>
    public interface IAsyncNotificationMessageService : INotificationMessageService, IAsyncRegisteredNotificationSinkList
    {
    }
}
