namespace Elmerio.Notification
{
    /// <summary>
    /// Marks the notification that a remote connection is inactive.
    /// </summary>
    public interface IRemotingInactiveEvent : IRemotingEvent
    {
    }
}
