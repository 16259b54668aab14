using System;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Reflection removed entities of an adapter.</summary>
    public interface IAdapterEntitiesDeletedOnReflectionCompletedEvent : INotificationMessage
    {
        /// <summary>The adapter.</summary>
        Guid AdapterId { get; }
    }
}
