namespace ZenmeDor.Notification
{
    /// <summary>Sent when a branded task starts.</summary>
    public interface IStartedEvent : Elmerio.Notification.IStartedEvent
    {
    }
}
