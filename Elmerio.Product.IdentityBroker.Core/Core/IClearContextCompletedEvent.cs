using System;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The context of an adapter was cleared.</summary>
    public interface IClearContextCompletedEvent : INotificationMessage
    {
        /// <summary>The adapter.</summary>
        Guid AdapterId { get; }
    }
}
