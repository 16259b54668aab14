namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a message that a receiver can cancel.
    /// </summary>
    public interface ICancellableNotificationMessage : ICancellable, INotificationMessage
    {
    }
}
