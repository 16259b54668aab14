namespace ZenmeDor
{
    /// <summary>
    /// This interface marks a message published through a notification message service.
    /// </summary>
    public interface INotificationMessage
    {
    }
}
