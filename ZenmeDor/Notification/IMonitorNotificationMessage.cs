namespace ZenmeDor
{
    /// <summary>
    /// This interface marks a message that is forwarded to remote monitors.
    /// </summary>
    public interface IMonitorNotificationMessage : INotificationMessage
    {
    }
}
