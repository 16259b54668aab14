namespace Elmerio.Notification
{
    /// <summary>
    /// Marks the notification that a remote connection is active.
    /// </summary>
    public interface IRemotingActiveEvent : IRemotingEvent
    {
    }
}
