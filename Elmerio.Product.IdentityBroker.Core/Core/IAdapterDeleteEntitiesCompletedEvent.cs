using System;
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Entities of an adapter were deleted.</summary>
    public interface IAdapterDeleteEntitiesCompletedEvent : INotificationMessage
    {
        /// <summary>The deleted entities.</summary>
        IEnumerable<Guid> EntityIds { get; }
    }
}
