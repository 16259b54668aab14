using System;
using Elmerio.Product.IdentityBroker;

namespace ZenmeDor.Notification
{
    /// <summary>Creates the notifications a <see cref="TaskNotifier"/> sends for one task of a branded product.</summary>
    public interface ITaskNotificationFactory
    {
        /// <summary>Creates the message sent when the task starts.</summary>
        IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId);

        /// <summary>Creates the message sent when the task finishes normally.</summary>
        ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration);

        /// <summary>Creates the message sent when the task fails.</summary>
        IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration);

        /// <summary>Creates the detail of the process listed while the task runs.</summary>
        IServiceProcessDetail GetServiceProcessDetail();
    }
}
