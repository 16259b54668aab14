namespace ZenmeDor.Notification
{
    /// <summary>Sent when a branded task fails.</summary>
    public interface IErroredEvent : Elmerio.Notification.IErroredEvent, Elmerio.Notification.ITaskEvent
    {
    }
}
