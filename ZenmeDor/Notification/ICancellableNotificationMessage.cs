namespace ZenmeDor
{
    /// <summary>
    /// This interface is a message that a receiver can cancel.
    /// </summary>
    public interface ICancellableNotificationMessage : ICancellable, INotificationMessage
    {
    }
}
