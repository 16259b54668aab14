using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Tells that a group was removed.
    /// </summary>
    public interface IGroupRemovedMessage : INotificationMessage
    {
        /// <summary>
        /// Gets the group id.
        /// </summary>
        Guid GroupId { get; }
    }
}
