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

    /// <summary>An entity of an adapter was deleted.</summary>
    public interface IAdapterDeleteEntityCompletedEvent : INotificationMessage
    {
        /// <summary>The deleted entity.</summary>
        Guid EntityId { get; }
    }

    /// <summary>Every entity of an adapter was deleted.</summary>
    public interface IAdapterDeleteAllEntitiesCompletedEvent : INotificationMessage
    {
        /// <summary>The adapter.</summary>
        Guid AdapterId { get; }
    }

    /// <summary>The context of an adapter was cleared.</summary>
    public interface IClearContextCompletedEvent : INotificationMessage
    {
        /// <summary>The adapter.</summary>
        Guid AdapterId { get; }
    }

    /// <summary>Reflection removed entities of an adapter.</summary>
    public interface IAdapterEntitiesDeletedOnReflectionCompletedEvent : INotificationMessage
    {
        /// <summary>The adapter.</summary>
        Guid AdapterId { get; }
    }

    /// <summary>The counts of a reflection.</summary>
    public interface IReflectChangesReport
    {
        /// <summary>The number of changes made.</summary>
        int ChangesSum { get; }
    }

    /// <summary>An adapter reflected changed entities into the store.</summary>
    public interface IAdapterReflectChangedEntitiesCompletedEvent : INotificationMessage
    {
        /// <summary>What the reflection changed.</summary>
        IReflectChangesReport Report { get; }
    }
}
