namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This interface marks a message that is forwarded to remote monitors.
    /// </summary>
    public interface IMonitorNotificationMessage : INotificationMessage
    {
    }
}
