namespace ZenmeDor.Notification
{
    /// <summary>Sent when a branded task finishes normally.</summary>
    public interface ICompletedEvent : Elmerio.Notification.ITaskCompletedEvent
    {
    }
}
