namespace Elmerio.Notification
{
    /// <summary>
    /// Raised when a task starts.
    /// </summary>
    public interface IStartedEvent : ITaskEvent
    {
    }
}
