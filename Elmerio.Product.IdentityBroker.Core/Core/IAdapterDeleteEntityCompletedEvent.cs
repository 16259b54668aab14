using System;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>An entity of an adapter was deleted.</summary>
    public interface IAdapterDeleteEntityCompletedEvent : INotificationMessage
    {
        /// <summary>The deleted entity.</summary>
        Guid EntityId { get; }
    }
}
