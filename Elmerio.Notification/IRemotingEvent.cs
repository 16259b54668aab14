using ZenmeDor;

namespace Elmerio.Notification
{
    /// <summary>
    /// Marks a notification about the state of a remote connection.
    /// </summary>
    public interface IRemotingEvent : INotificationMessage
    {
    }
}
