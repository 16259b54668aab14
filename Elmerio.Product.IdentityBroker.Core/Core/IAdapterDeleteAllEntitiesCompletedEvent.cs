using System;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Every entity of an adapter was deleted.</summary>
    public interface IAdapterDeleteAllEntitiesCompletedEvent : INotificationMessage
    {
        /// <summary>The adapter.</summary>
        Guid AdapterId { get; }
    }
}
