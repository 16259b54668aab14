namespace Elmerio.Notification
{
    /// <summary>
    /// Marks the notification that a remote connection has been reconfigured.
    /// </summary>
    public interface IRemotingConfigurationChangedEvent : IRemotingEvent
    {
    }
}
